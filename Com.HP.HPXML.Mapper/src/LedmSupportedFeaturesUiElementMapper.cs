/*
 * Answers feature-support questions for the UI from the device's LEDM product-configuration data.
 * The constructor always loads the dynamic product configuration first. It loads the fax-upload
 * object only when that configuration reports fax as both supported and enabled. The properties
 * then read these cached objects, so fax-to-PC support depends on that conditional load.
 */
using System.Collections;
using Com.HP.HPXML.DD.LEDMObjects;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Provides methods used to get/set info related to supported printer features.
    /// Specifically, this implementation gets the data representing these features
    /// from an LEDM device.
    /// </summary>
    public class LedmSupportedFeaturesUiElementMapper : LedmUiElementMapper, SupportedFeaturesElementMapper
    {
        private hpLedmProductConfigDyn _productConfigDynTreeObj;
        /// <summary>
        /// Stays null unless the constructor saw fax both supported and enabled.
        /// </summary>
        private hpLedmFaxUploadDyn _faxUploadDyn;

        public LedmSupportedFeaturesUiElementMapper(
            XmlObjectManager xmlObjManager, bool set) : base(xmlObjManager)
        {
            _productConfigDynTreeObj = (hpLedmProductConfigDyn)
                xmlObjManager.GetTreeObject(typeof(hpLedmProductConfigDyn));

            // Both flags must be true; for example, a device that supports fax but has it disabled
            // skips this request entirely.
            if (_productConfigDynTreeObj.FaxSupported && _productConfigDynTreeObj.FaxEnabled)
            {
                ArrayList requestedObjectNames = new ArrayList();
                requestedObjectNames.Add("hpLedmFaxUploadDyn");
                Hashtable requestedObjects = xmlObjManager.GetMultipleTreeObjects(requestedObjectNames, 120000);
                _faxUploadDyn = (hpLedmFaxUploadDyn)requestedObjects["hpLedmFaxUploadDyn"];
            }
        }

        /// <summary>
        /// Reports only the enabled flag, so supported-but-disabled fax yields false here.
        /// </summary>
        public bool IsFaxSupported
        {
            get
            {
                //Setting return value to "_productConfigDynTreeObj.FaxEnabled"
                // based on comments in Participation note of #300127
                return _productConfigDynTreeObj.FaxEnabled;
            }
        }

        public bool IsReceiveFaxToPcSupported
        {
            get
            {
                // The null test covers devices where the constructor skipped loading fax-upload
                // data, returning false instead of throwing.
                if (_faxUploadDyn != null && _faxUploadDyn.Supported)
                    return true;
                else
                    return false;
            }
        }

        // Checks if scan is supported on device.
        public bool IsScanSupported
        {
            get { return false; }
        }

        public bool IsColorPrintingSupported
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        public bool IsNetworkSupported
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        public bool IsPhotoCardSupported
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        public bool IsPictBridgeSupported
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        public bool IsDuplexSupported
        {
            get
            { throw new System.Exception("The method or operation is not implemented."); }
        }
    }
}
