namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public class GetVendorUsersReq : APIRequest {
        private int vendorSoftwareIdField;
        private string usernameField;
        private SearchModifierEnum usernameSearchModifierField;
        private string vendorCustomFieldField;
        private SearchModifierEnum customFieldSearchModifierField;
        private System.Nullable<System.DateTime> expiryDateFromField;
        private System.Nullable<System.DateTime> expiryDateToField;
        private VendorSoftwareClientStatusEnum statusField;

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
        public string username {
            get {
                return usernameField;
            }
            set {
                usernameField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SearchModifierEnum usernameSearchModifier {
            get {
                return usernameSearchModifierField;
            }
            set {
                usernameSearchModifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public string vendorCustomField {
            get {
                return vendorCustomFieldField;
            }
            set {
                vendorCustomFieldField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SearchModifierEnum customFieldSearchModifier {
            get {
                return customFieldSearchModifierField;
            }
            set {
                customFieldSearchModifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public System.Nullable<System.DateTime> expiryDateFrom {
            get {
                return expiryDateFromField;
            }
            set {
                expiryDateFromField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public System.Nullable<System.DateTime> expiryDateTo {
            get {
                return expiryDateToField;
            }
            set {
                expiryDateToField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VendorSoftwareClientStatusEnum status {
            get {
                return statusField;
            }
            set {
                statusField = value;
            }
        }

        public GetVendorUsersReq() {
        }
    }
}
