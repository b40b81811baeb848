namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    public class GetSubscriptionInfoResp : APIResponse {
        private System.Nullable<int> vendorSoftwareField;
        private System.Nullable<System.DateTime> expiryDateField;
        private VendorSubscriptionErrorEnum errorCodeField;
        private string minorErrorCodeField;
        private System.Nullable<VendorSoftwareClientStatusEnum> statusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public System.Nullable<int> vendorSoftware {
            get {
                return vendorSoftwareField;
            }
            set {
                vendorSoftwareField = value;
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

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public System.Nullable<VendorSoftwareClientStatusEnum> status {
            get {
                return statusField;
            }
            set {
                statusField = value;
            }
        }

        public GetSubscriptionInfoResp() {
        }
    }
}
