namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public class GetVendorInfoResp : APIResponse {
        private VendorSoftwareInfo[] vendorInfoField;
        private VendorSubscriptionErrorEnum errorCodeField;
        private string minorErrorCodeField;

        [System.Xml.Serialization.XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItem("vsInfo")]
        public VendorSoftwareInfo[] vendorInfo {
            get {
                return vendorInfoField;
            }
            set {
                vendorInfoField = value;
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

        public GetVendorInfoResp() {
        }
    }
}
