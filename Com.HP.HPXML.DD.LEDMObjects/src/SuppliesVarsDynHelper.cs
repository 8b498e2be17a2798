using Com.HP.HPXML.DD.LEDMObjects.SuppliesVariables;

namespace Com.HP.HPXML.DD.LEDMObjects
{
    /// <summary>
    /// A class to help the client app deal with the Supplies Vars LEDM tree dynamic.
    /// </summary>
    public class SuppliesVarsDynHelper :  LedmHelper
    {
        /// <summary>
        /// Holds the tree object passed to the constructor; no copy is made, and a null argument is
        /// stored as null without any check.
        /// </summary>
        SuppliesVars _suppliesVarsTreeObj;

        /// <summary>
        /// Helper
        /// </summary>
        /// <param name="suppliesVarsTreeObj">The supplies vars tree object</param>
        public SuppliesVarsDynHelper(SuppliesVars suppliesVarsTreeObj)
        {
            _suppliesVarsTreeObj = suppliesVarsTreeObj;
        }
    }

}
