/*
 * SOAP client proxy for the global service with two calls: login, whose response header returns a
 * session token, and getEvents, which takes an eventParentId and returns event and market items.
 * Unlike the exchange types, these classes share no base class: LoginReq has no header, and
 * LoginResp carries its error code beside the header. The types live in the global v3 namespace,
 * so they are distinct from the exchange header classes of the same name and cannot be used in
 * their place.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LanneNex.betfair.GlobalService
{
    // The legacy Betfair SOAP global service (API 6, v3): login and the event tree.
    [WebServiceBinding(Name = "BFGlobalService", Namespace = BFGlobalService.NS)]
    [DesignerCategory("code")]
    public class BFGlobalService : SoapHttpClientProtocol
    {
        public const string NS = "http://www.betfair.com/publicapi/v3/BFGlobalService/";

        public BFGlobalService()
        {
            // The endpoint comes from its own application setting, read once at construction,
            // separate from the exchange service URL.
            Url = global::LanneNex.Properties.Settings.Default.BetBot_com_betfair_api1_BFGlobalService;
        }

        [SoapDocumentMethod("login", RequestNamespace = NS, ResponseNamespace = NS, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Result", IsNullable = true)]
        public LoginResp login([XmlElement(IsNullable = true)] LoginReq request)
        {
            // LoginReq carries no request header; the token for later calls is returned in
            // LoginResp.header.sessionToken.
            return (LoginResp)Invoke("login", new object[] { request })[0];
        }

        [SoapDocumentMethod("getEvents", RequestNamespace = NS, ResponseNamespace = NS, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("Result", IsNullable = true)]
        public GetEventsResp getEvents([XmlElement(IsNullable = true)] GetEventsReq request)
        {
            return (GetEventsResp)Invoke("getEvents", new object[] { request })[0];
        }
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/global/v3/")]
    public class APIRequestHeader
    {
        public long clientStamp;
        public string sessionToken;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/global/v3/")]
    public class APIResponseHeader
    {
        /// <summary>
        /// This header has no error code: LoginResp reports failure in its own errorCode, and
        /// GetEventsResp has no error field at all.
        /// </summary>
        public string sessionToken;
        public DateTime timestamp;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/global/v3/")]
    public class LoginReq
    {
        public string username;
        public string password;
        public int productId;
        public int vendorSoftwareId;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/global/v3/")]
    public class LoginResp
    {
        public APIResponseHeader header;
        public LoginErrorEnum errorCode;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/global/v3/")]
    public enum LoginErrorEnum { OK, INVALID_USERNAME_OR_PASSWORD, ACCOUNT_SUSPENDED, ACCOUNT_CLOSED, INVALID_PRODUCT, INVALID_VENDOR_SOFTWARE_ID, API_ERROR }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/global/v3/")]
    public class GetEventsReq
    {
        public APIRequestHeader header;
        public int eventParentId;
        public string locale;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/global/v3/")]
    public class GetEventsResp
    {
        public APIResponseHeader header;
        /// <summary>
        /// If an array is absent from the XML, XmlSerializer leaves the field null, so callers
        /// check before iterating.
        /// </summary>
        public BFEvent[] eventItems;
        public MarketSummary[] marketItems;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/global/v3/")]
    public class BFEvent
    {
        public int eventId;
        public string eventName;
    }

    [XmlType(Namespace = "http://www.betfair.com/publicapi/types/global/v3/")]
    public class MarketSummary
    {
        public int marketId;
        public string marketName;
    }
}
