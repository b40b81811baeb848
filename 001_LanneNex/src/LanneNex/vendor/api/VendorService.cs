using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LanneNex.vendor.api
{
    // The Betfair vendor (admin) SOAP service: the call the program makes.
    [WebServiceBinding(Name = "VendorService", Namespace = VendorService.NS)]
    [DesignerCategory("code")]
    [XmlInclude(typeof(APIResponse))]
    [XmlInclude(typeof(APIRequest))]
    public class VendorService : SoapHttpClientProtocol
    {
        public const string NS = "http://www.betfair.com/adminapi/v2/VendorService/";

        public VendorService()
        {
            Url = global::LanneNex.Properties.Settings.Default.BetBot_vendor_api_VendorService;
        }

        [SoapDocumentMethod("getVendorUsers", RequestNamespace = NS, ResponseNamespace = NS, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Result", IsNullable = true)]
        public GetVendorUsersResp getVendorUsers([XmlElement(IsNullable = true)] GetVendorUsersReq request)
        {
            return (GetVendorUsersResp)Invoke("getVendorUsers", new object[] { request })[0];
        }
    }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public abstract class APIRequest
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public APIRequestHeader header { get; set; }
    }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public class APIRequestHeader
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public long clientStamp { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string sessionToken { get; set; }
    }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public class VendorUser
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string username { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public DateTime? createDate { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public DateTime? expiryDate { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public VendorSoftwareClientStatusEnum status { get; set; }
    }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public enum APIErrorEnum { OK, INTERNAL_ERROR, EXCEEDED_THROTTLE, USER_NOT_SUBSCRIBED_TO_PRODUCT, SUBSCRIPTION_INACTIVE_OR_SUSPENDED, VENDOR_SOFTWARE_INACTIVE, VENDOR_SOFTWARE_INVALID, SERVICE_NOT_AVAILABLE_IN_PRODUCT, NO_SESSION, TOO_MANY_REQUESTS, PRODUCT_REQUIRES_FUNDED_ACCOUNT, SERVICE_NOT_AVAILABLE_FOR_LOGIN_STATUS }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public enum SearchModifierEnum { EXACT, STARTS_WITH, CONTAINS }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public enum VendorSoftwareClientStatusEnum { ACTIVE, INACTIVE, CANCELLED, EXPIRED }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public enum VendorClientAccessRequestStatusEnum { ACTIVE, CANCELLED, EXPIRED, ACCEPTED, REJECTED }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public enum VendorSubscriptionErrorEnum { OK, INVALID_VENDOR_SOFTWARE_ID, INVALID_USERNAME, INVALID_VENDOR_CLIENT_ID, INVALID_EXPIRY_DATE, USER_NOT_ACCOUNT_OWNER, NO_RESULTS, API_ERROR }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public enum CancelVendorAccessRequestErrorEnum { OK, INVALID_ACCESS_REQUEST_TOKEN, INVALID_VENDOR_SOFTWARE_ID, REQUEST_NOT_ACTIVE, API_ERROR }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public enum CreateVendorAccessRequestErrorEnum { OK, INVALID_VENDOR_SOFTWARE_ID, INVALID_EXPIRY_DATE, INVALID_VENDOR_CUSTOM_FIELD, API_ERROR }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public enum GetVendorAccessRequestsErrorEnum { OK, INVALID_VENDOR_SOFTWARE_ID, INVALID_STATUS, NO_RESULTS, API_ERROR }

    [XmlType(Namespace = "http://www.betfair.com/adminapi/types/v2/")]
    public enum SetAccessRequestErrorEnum { OK, INVALID_ACCESS_REQUEST_TOKEN, REQUEST_NOT_ACTIVE, API_ERROR }
}
