namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    public class CancelVendorAccessRequestResp : APIResponse {
        private CancelVendorAccessRequestErrorEnum errorCodeField;
        private string minorErrorCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CancelVendorAccessRequestErrorEnum errorCode {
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

        public CancelVendorAccessRequestResp() {
        }
    }
}
