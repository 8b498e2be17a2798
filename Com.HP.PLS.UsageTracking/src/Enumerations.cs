/*
 * Enums used by the tracked-item definitions: ItemEnum gives an item's kind and Operator the
 * operation on its value. XmlSerializer writes both by member name.
 */
using Interop.MarsCore;

namespace Com.HP.PLS.UsageTracking {
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public enum ItemEnum {
        
        state,
        
        counter,
        
        computation,

        errorCode,
    }
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public enum Operator {
        
        add,
        
        sub,
        
        equals,

        defaultValue,
        multiplierUnits,
    }
}
