namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public class CancelVendorSubscriptionReq : APIRequest {
        private string usernameField;
        private int vendorSoftwareIdField;
        private int vendorClientIdField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string username {
            get {
                return usernameField;
            }
            set {
                usernameField = value;
            }
        }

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
        public int vendorClientId {
            get {
                return vendorClientIdField;
            }
            set {
                vendorClientIdField = value;
            }
        }

        public CancelVendorSubscriptionReq() {
        }
    }
}
