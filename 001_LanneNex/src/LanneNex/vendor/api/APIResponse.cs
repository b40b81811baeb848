namespace LanneNex.vendor.api {
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(GetSubscriptionInfoResp))]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlInclude(typeof(SetAccessRequestResp))]
    [System.Xml.Serialization.XmlInclude(typeof(CancelVendorAccessRequestResp))]
    [System.Xml.Serialization.XmlInclude(typeof(GetVendorInfoResp))]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.XmlInclude(typeof(GetVendorAccessRequestsResp))]
    [System.Xml.Serialization.XmlInclude(typeof(CreateVendorAccessRequestResp))]
    [System.Xml.Serialization.XmlInclude(typeof(VendorSubscriptionResp))]
    [System.Xml.Serialization.XmlInclude(typeof(CancelVendorSubscriptionResp))]
    [System.Xml.Serialization.XmlInclude(typeof(GetVendorUsersResp))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    public abstract class APIResponse {
        private APIResponseHeader headerField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public APIResponseHeader header {
            get {
                return headerField;
            }
            set {
                headerField = value;
            }
        }

        protected APIResponse() {
        }
    }
}
