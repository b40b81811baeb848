namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    public class GetSubscriptionInfoReq : APIRequest {
        private string usernameField;
        private int vendorClientIdField;
        private int vendorSoftwareIdField;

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
        public int vendorClientId {
            get {
                return vendorClientIdField;
            }
            set {
                vendorClientIdField = value;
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

        public GetSubscriptionInfoReq() {
        }
    }
}
