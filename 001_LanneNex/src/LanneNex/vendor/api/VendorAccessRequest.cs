namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    [System.ComponentModel.DesignerCategory("code")]
    public class VendorAccessRequest {
        private int vendorSoftwareIdField;
        private string vendorCustomFieldField;
        private int vendorClientIdField;
        private string accessRequestTokenField;
        private System.DateTime expiryDateField;
        private System.Nullable<VendorClientAccessRequestStatusEnum> statusField;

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
        public string accessRequestToken {
            get {
                return accessRequestTokenField;
            }
            set {
                accessRequestTokenField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime expiryDate {
            get {
                return expiryDateField;
            }
            set {
                expiryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public System.Nullable<VendorClientAccessRequestStatusEnum> status {
            get {
                return statusField;
            }
            set {
                statusField = value;
            }
        }

        public VendorAccessRequest() {
        }
    }
}
