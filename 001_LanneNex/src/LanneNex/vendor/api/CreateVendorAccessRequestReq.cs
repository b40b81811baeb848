namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    public class CreateVendorAccessRequestReq : APIRequest {
        private string vendorCustomFieldField;
        private int vendorSoftwareIdField;
        private System.Nullable<System.DateTime> expiryDateField;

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

        public CreateVendorAccessRequestReq() {
        }
    }
}
