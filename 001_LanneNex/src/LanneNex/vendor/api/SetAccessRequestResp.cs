namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    public class SetAccessRequestResp : APIResponse {
        private int vendorSoftwareIdField;
        private int vendorClientIdField;
        private string vendorSoftwareNameField;
        private System.DateTime expiryDateField;
        private SetAccessRequestErrorEnum errorCodeField;
        private string minorErrorCodeField;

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
        public System.DateTime expiryDate {
            get {
                return expiryDateField;
            }
            set {
                expiryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SetAccessRequestErrorEnum errorCode {
            get {
                return errorCodeField;
            }
            set {
                errorCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public string minorErrorCode {
            get {
                return minorErrorCodeField;
            }
            set {
                minorErrorCodeField = value;
            }
        }

        public SetAccessRequestResp() {
        }
    }
}
