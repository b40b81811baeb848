namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class VendorSoftwareInfo {
        private int vendorSoftwareIdField;
        private string vendorSoftwareNameField;
        private long activeClientsNoField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int vendorSoftwareId {
            get {
                return vendorSoftwareIdField;
            }
            set {
                vendorSoftwareIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vendorSoftwareName {
            get {
                return vendorSoftwareNameField;
            }
            set {
                vendorSoftwareNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long activeClientsNo {
            get {
                return activeClientsNoField;
            }
            set {
                activeClientsNoField = value;
            }
        }

        public VendorSoftwareInfo() {
        }
    }
}
