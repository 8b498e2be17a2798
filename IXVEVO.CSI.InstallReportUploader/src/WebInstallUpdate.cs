using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace IXVEVO.CSI.InstallReportUploader
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.hp.com/schemas/imaging/con/webinstallupdate/2011/06/14")]
    [XmlRootAttribute(Namespace = "http://www.hp.com/schemas/imaging/con/webinstallupdate/2011/06/14", IsNullable = false)]
    public class WebInstallUpdate
    {
        private PackageVersion packageVersionField;
        private string productNameField;
        private string productInstanceIdField;
        private Model[] productModelsField;

        public PackageVersion PackageVersion {
            get {
                return this.packageVersionField;
            }
            set {
                this.packageVersionField = value;
            }
        }

        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }

        public string ProductInstanceId {
            get {
                return this.productInstanceIdField;
            }
            set {
                this.productInstanceIdField = value;
            }
        }

        [XmlArrayItemAttribute(IsNullable=false)]
        public Model[] ProductModels {
            get {
                return this.productModelsField;
            }
            set {
                this.productModelsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.hp.com/schemas/imaging/con/webinstallupdate/2011/06/14")]
    [XmlRootAttribute(Namespace = "http://www.hp.com/schemas/imaging/con/webinstallupdate/2011/06/14", IsNullable = false)]
    public class PackageVersion {
        private string versionField;
        private DateTime dateCodeField;

        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        [XmlElementAttribute(DataType="date")]
        public DateTime DateCode {
            get {
                return this.dateCodeField;
            }
            set {
                this.dateCodeField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.hp.com/schemas/imaging/con/webinstallupdate/2011/06/14")]
    [XmlRootAttribute(Namespace = "http://www.hp.com/schemas/imaging/con/webinstallupdate/2011/06/14", IsNullable = false)]
    public class Model {
        private string nameField;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.hp.com/schemas/imaging/con/webinstallupdate/2011/06/14")]
    [XmlRootAttribute(Namespace = "http://www.hp.com/schemas/imaging/con/webinstallupdate/2011/06/14", IsNullable = false)]
    public class ProductModels {
        private Model[] modelField;

        [XmlElementAttribute("Model")]
        public Model[] Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
    }
}
