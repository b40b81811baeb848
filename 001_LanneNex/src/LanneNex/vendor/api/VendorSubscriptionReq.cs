namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public class VendorSubscriptionReq : APIRequest {
        private string usernameField;
        private string vendorCustomFieldField;
        private int vendorClientIdField;
        private int vendorSoftwareIdField;
        private System.Nullable<System.DateTime> expiryDateField;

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
        public string vendorCustomField {
            get {
                return vendorCustomFieldField;
            }
            set {
                vendorCustomFieldField = value;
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

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public System.Nullable<System.DateTime> expiryDate {
            get {
                return expiryDateField;
            }
            set {
                expiryDateField = value;
            }
        }

        public VendorSubscriptionReq() {
        }
    }
}
