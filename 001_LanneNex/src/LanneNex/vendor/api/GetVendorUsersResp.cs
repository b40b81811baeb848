namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    public class GetVendorUsersResp : APIResponse {
        private VendorUser[] vendorUsersField;
        private VendorSubscriptionErrorEnum errorCodeField;
        private string minorErrorCodeField;

        [System.Xml.Serialization.XmlArrayItem("vendorUser")]
        [System.Xml.Serialization.XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public VendorUser[] vendorUsers {
            get {
                return vendorUsersField;
            }
            set {
                vendorUsersField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VendorSubscriptionErrorEnum errorCode {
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

        public GetVendorUsersResp() {
        }
    }
}
