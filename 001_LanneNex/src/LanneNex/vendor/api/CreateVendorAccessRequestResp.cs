namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public class CreateVendorAccessRequestResp : APIResponse {
        private CreateVendorAccessRequestErrorEnum errorCodeField;
        private string minorErrorCodeField;
        private string accessRequestTokenField;
        private System.DateTime validUntilField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CreateVendorAccessRequestErrorEnum errorCode {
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

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public string accessRequestToken {
            get {
                return accessRequestTokenField;
            }
            set {
                accessRequestTokenField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime validUntil {
            get {
                return validUntilField;
            }
            set {
                validUntilField = value;
            }
        }

        public CreateVendorAccessRequestResp() {
        }
    }
}
