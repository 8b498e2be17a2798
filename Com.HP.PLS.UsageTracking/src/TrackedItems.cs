/*
 * XmlSerializer types for a tracked-items document. The root holds a list of Item elements, and
 * each Item names a source document and XPath, an item kind and a data type. It also carries an
 * operation and numeric identifiers. Operation pairs an Operator with an XPath or an integer
 * Value.
 */
using System.Xml.Serialization;

namespace Com.HP.PLS.UsageTracking {
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class TrackedItems {
        
        /// <summary>
        /// Each Item element directly under the root becomes one array entry, with no wrapper
        /// element around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public ItemType[] Item;
    }
    
    public partial class ItemType {
        
        public string SourceDocument;
        
        public string XPath;
        
        public ItemEnum ItemEnum;
        
        /// <summary>
        /// This follows XmlSerializer's Specified convention: XmlIgnore keeps the flag out of the
        /// XML, deserialization sets it when ItemEnum is present, and ItemEnum is left out on
        /// output while it is false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemEnumSpecified;
        
        public DataTypeEnum DataTypeEnum;
        
        public Operation Operation;
        
        /// <summary>
        /// DataType integer marks the text as xs:integer in the schema while the field keeps the
        /// digits as a string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string eid;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string iid;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Operation {
        
        public Operator Operator;
        
        public string XPath;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Value;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public enum DataTypeEnum {
        stringType,

        intType,

        dateType,

        realType,

        percentType,
        
        partNumAsInt32Type,

        dateAsInt32Type,

        partNumAsBase40EncodedType,
    }
    
}
