/*
 * Wraps the exchange's JSON-RPC betting and account operations behind typed methods. Each UK
 * operation puts its arguments into a dictionary keyed by the parameter-name constants. It hands
 * that dictionary and a method-name constant to InvokeBettingUk or InvokeAccountUk, which build
 * the JSON-RPC envelope as text, post it through a CreateRequest* method to a URL read from
 * application settings, and parse the reply with JsonConvert.Import. ReconstituteException turns
 * an error in a reply into a thrown APINGException. The operation methods ending in Aus return new
 * empty objects without any network call. getNavData keeps the navigation tree in an hourly cache
 * file in the working directory.
 */
using Api_ng_sample_code.Json;
using Api_ng_sample_code.TO;
using ICSharpCode.SharpZipLib.GZip;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Web.Services.Protocols;
using LanneNex;
using CSharpAPI5.Utils;
using Exception = System.Exception;

namespace Api_ng_sample_code
{
	/// <summary>
	/// Invoke reads its response through the GetWebResponse inherited from HttpWebClientProtocol.
	/// Every other call path here builds and sends its own HttpWebRequest.
	/// </summary>
	public class JsonRpcClient : HttpWebClientProtocol, IClient
	{
		/// <summary>
		/// Header names for the application key and session token, used both by the constructor's
		/// CustomHeaders and by each CreateRequest* method.
		/// </summary>
		public const string APPKEY_HEADER = "X-Application";
		public const string SESSION_TOKEN_HEADER = "X-Authentication";

		private static readonly IDictionary<string, Type> operationReturnTypeMap = new Dictionary<string, Type>();

		/// <summary>
		/// Full JSON-RPC method names, sent verbatim in the method field. The service and version
		/// segments differ per operation, so placeOrders goes to v1.2 while cancelOrders goes to
		/// v1.0, and editing one constant changes only that operation.
		/// </summary>
		private static readonly string LIST_EVENT_TYPES_METHOD = "SportsAPING/v1.2/listEventTypes";
		private static readonly string LIST_MARKET_CATALOGUE_METHOD = "SportsAPING/v1.2/listMarketCatalogue";
		private static readonly string LIST_MARKET_BOOK_METHOD = "SportsAPING/v1.2/listMarketBook";

		private static readonly string PLACE_ORDERS_METHOD = "SportsAPING/v1.2/placeOrders";
		private static readonly string CANCEL_ORDERS_METHOD = "SportsAPING/v1.0/cancelOrders";
		private static readonly string LIST_CLEARED_ODERS_METHOD = "SportsAPING/v1.0/listClearedOrders";

		private static readonly string GET_ACCOUNT_FUNDS_METHOD = "AccountAPING/v1.0/getAccountFunds";
		private static readonly string GET_ACCOUNT_DETAILS_METHOD = "AccountAPING/v1.0/getAccountDetails";

		private static readonly string ACTIVATE_APPLICATION_SUBSCRIPTION = "AccountAPING/v1.0/activateApplicationSubscription";
		private static readonly string GET_APPLICATION_SUBSCRIPTION_HISTORY = "AccountAPING/v1.0/getApplicationSubscriptionHistory";
		private static readonly string GET_VENDOR_CLIENT_ID = "AccountAPING/v1.0/getVendorClientId";

		private static readonly string REPLACE_ORDERS_METHOD = "SportsAPING/v1.0/replaceOrders";
		private static readonly string UPDATE_ORDERS_METHOD = "SportsAPING/v1.0/updateOrders";

		/// <summary>
		/// Keys of the params object, so they must match the parameter names the remote methods
		/// expect. A null argument is still stored under its key and passed to the serializer.
		/// </summary>
		private static readonly string FILTER = "filter";
		private static readonly string LOCALE = "locale";
		private static readonly string WALLET = "wallet";
		private static readonly string CURRENCY_CODE = "currencyCode";
		private static readonly string MARKET_PROJECTION = "marketProjection";
		private static readonly string MATCH_PROJECTION = "matchProjection";
		private static readonly string ORDER_PROJECTION = "orderProjection";
		private static readonly string PRICE_PROJECTION = "priceProjection";

		private static readonly string APPLICATION_KEY = "applicationKey";
		private static readonly string VENDOR_CLIENTID = "vendorClientId";
		private static readonly string SUBSCRIPTION_TOKEN = "subscriptionToken";

		private static readonly string SORT = "sort";
		private static readonly string MAX_RESULTS = "maxResults";
		private static readonly string MARKET_IDS = "marketIds";
		private static readonly string MARKET_ID = "marketId";
		private static readonly string INSTRUCTIONS = "instructions";
		private static readonly string CUSTOMER_REFERENCE = "customerRef";
		private static readonly string BET_IDS = "betIds";

		private static readonly string DATE_RANGE = "dateRange";
		private static readonly string ORDER_BY = "orderBy";
		private static readonly string SORT_DIR = "sortDir";
		private static readonly string FROM_RECORD = "fromRecord";
		private static readonly string RECORD_COUNT = "recordCount";
		private static readonly string SETTLED_DATE_RANGE = "settledDateRange";

		private static readonly string EVENT_TYPE_IDS = "eventTypeIds";
		private static readonly string BET_STATUS = "betStatus";

		private static readonly string LIST_EVENTS_METHOD = "SportsAPING/v1.0/listEvents";
		private static readonly string LIST_COMPETITIONS_METHOD = "SportsAPING/v1.0/listCompetitions";
		private static readonly string LIST_VENUES_METHOD = "SportsAPING/v1.0/listVenues";

		private static readonly string LIST_CURRENT_ORDERS = "SportsAPING/v1.0/listCurrentOrders";
		/// <summary>
		/// Backing field for EndPoint, written only by the constructor through the private setter.
		/// </summary>
		private string privateEndPoint;
		public string EndPoint
		{
			get
			{
				return privateEndPoint;
			}
			private set
			{
				privateEndPoint = value;
			}
		}
		/// <summary>
		/// Headers that CreateWebRequest adds to every request it builds, so they reach the service
		/// only through Invoke. InvokeBettingUk, InvokeAccountUk and the Aus invoke methods send
		/// Constants.appId and Constants.sessionToken instead.
		/// </summary>
		public NameValueCollection CustomHeaders { get; set; }
		// Constructor
		public JsonRpcClient(String endPoint, String appKey, String sessionToken)
		{
			// Increases connection pool size to allow more parallel RPC calls in non UI apps.
			System.Net.ServicePointManager.DefaultConnectionLimit = 100;

			//remove unnecessary headers that slow request time
			System.Net.ServicePointManager.Expect100Continue = false;
			// These ServicePointManager settings are static, so they apply to every HttpWebRequest
			// created afterwards in the whole process, not only to this client, and each new
			// JsonRpcClient sets them again.
			System.Net.ServicePointManager.UseNagleAlgorithm = false;
			// The value is in milliseconds, so pooled connections idle for ten seconds are closed.
			System.Net.ServicePointManager.MaxServicePointIdleTime = 10000;

			// Appends the JSON-RPC path to the base address given by the caller; CreateWebRequest
			// is the only reader of EndPoint.
			EndPoint = endPoint + "/json-rpc/v1";
			CustomHeaders = new NameValueCollection();
			// A null key or token leaves that header out entirely rather than sending an empty
			// value.
			if (appKey != null)
			{
				CustomHeaders[APPKEY_HEADER] = appKey;
			}
			if (sessionToken != null)
			{
				CustomHeaders[SESSION_TOKEN_HEADER] = sessionToken;
			}


		}

		/// <summary>
		/// Has no catch, so an error reply reaches the caller as the exception built by
		/// ReconstituteException.
		/// </summary>
		public System.Collections.Generic.IList<EventTypeResult> listEventTypesUk(MarketFilter marketFilter, String locale = null)
		{
			var args = new Dictionary<String, Object>();
			args[FILTER] = marketFilter;
			args[LOCALE] = locale;

			return InvokeBettingUk<System.Collections.Generic.List<EventTypeResult>>(LIST_EVENT_TYPES_METHOD, args);
		}



		/// <summary>
		/// Returns a new empty list without contacting any service; none of the arguments are read.
		/// </summary>
		public System.Collections.Generic.IList<EventTypeResult> listEventTypesAus(MarketFilter marketFilter,
			String locale = null)
		{
			return new List<EventTypeResult>();
		}

		/// <summary>
		/// Unlike listEventTypesUk, this call catches every exception, including an error reply
		/// converted by ReconstituteException, and then returns null. Callers therefore need to
		/// check for null as well as for an empty list.
		/// </summary>
		public System.Collections.Generic.IList<MarketCatalogue> listMarketCatalogueUk(MarketFilter marketFilter,
			System.Collections.Generic.ISet<MarketProjection> marketProjections, MarketSort marketSort,
			String maxResult = "1", String locale = null)
		{

			try
			{
				var args = new Dictionary<String, Object>();
				args[FILTER] = marketFilter;
				args[MARKET_PROJECTION] = marketProjections;
				args[SORT] = marketSort;
				// maxResults is passed as a string, and "1" is sent when the caller gives no
				// value.
				args[MAX_RESULTS] = maxResult;
				args[LOCALE] = locale;
				return InvokeBettingUk<System.Collections.Generic.List<MarketCatalogue>>(LIST_MARKET_CATALOGUE_METHOD,
					args);
			}
			catch (Exception ex)
			{
				return null;
			}

		}

		public System.Collections.Generic.IList<MarketCatalogue> listMarketCatalogueAus(MarketFilter marketFilter,
			System.Collections.Generic.ISet<MarketProjection> marketProjections, MarketSort marketSort,
			String maxResult = "1", String locale = null)
		{
			return new System.Collections.Generic.List<MarketCatalogue>();
		}

		/// <summary>
		/// Fetches market books for the given ids and returns null on any exception.
		/// </summary>
		public System.Collections.Generic.IList<MarketBook> listMarketBookUk(System.Collections.Generic.IList<String> marketIds, PriceProjection priceProjection,
			 OrderProjection? orderProjection = null,  MatchProjection? matchProjection = null, String currencyCode = null, String locale = null)
		{
			try
			{
				var args = new Dictionary<String, Object>();
				args[MARKET_IDS] = marketIds;
				args[PRICE_PROJECTION] = priceProjection;
				// Both projections are nullable, so omitted values are stored as null rather than
				// as a default enum member.
				args[ORDER_PROJECTION] = orderProjection;
				args[MATCH_PROJECTION] = matchProjection;
				args[LOCALE] = locale;
				args[CURRENCY_CODE] = currencyCode;
				return InvokeBettingUk<System.Collections.Generic.List<MarketBook>>(LIST_MARKET_BOOK_METHOD, args);
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public System.Collections.Generic.IList<MarketBook> listMarketBookAus(System.Collections.Generic.IList<String> marketIds, PriceProjection priceProjection,
			 OrderProjection? orderProjection = null,  MatchProjection? matchProjection = null, String currencyCode = null, String locale = null)
		{
			return new System.Collections.Generic.List<MarketBook>();
		}

		/// <summary>
		/// Requests settled orders for the status, event types and settlement time range, and
		/// returns null on any exception.
		/// </summary>
		public ClearedOrderSummaryReport listClearedOdersUK(
			BetStatus status,
			TimeRange timeRange,
			System.Collections.Generic.IList<String> eventTypeIds,
			System.Collections.Generic.IList<String> marketIds = null,
			String locale = null,
			int? fromRecord = null
			)
		{
			try
			{
				var args = new Dictionary<String, Object>();
				args[LOCALE] = locale;
				args[EVENT_TYPE_IDS] = eventTypeIds;
				args[BET_STATUS] = status;
				args[SETTLED_DATE_RANGE] = timeRange;
				args[MARKET_IDS] = marketIds;
				// fromRecord is a nullable int, so an omitted value is sent as null.
				args[FROM_RECORD] = fromRecord;
				return InvokeBettingUk<ClearedOrderSummaryReport>(LIST_CLEARED_ODERS_METHOD, args);
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a new empty report without any network call.
		/// </summary>
		public ClearedOrderSummaryReport listClearedOdersAUS(
			BetStatus status,
			TimeRange timeRange,
			System.Collections.Generic.IList<String> eventTypeIds,
			System.Collections.Generic.IList<String> marketIds = null,
			String locale = null
			)
		{
			return new ClearedOrderSummaryReport();
		}

		/// <summary>
		/// Has no catch, so an error reply surfaces as the APINGException thrown by
		/// InvokeBettingUk. customerRef is passed through unchanged.
		/// </summary>
		public ReplaceExecutionReport replaceOrdersUK(String marketId, System.Collections.Generic.IList<ReplaceInstruction> instructions, String customerRef)
		{
			var args = new Dictionary<String, Object>();
			args[MARKET_ID] = marketId;
			args[INSTRUCTIONS] = instructions;
			args[CUSTOMER_REFERENCE] = customerRef;
			return InvokeBettingUk<ReplaceExecutionReport>(REPLACE_ORDERS_METHOD, args);
		}

		public ReplaceExecutionReport replaceOrdersAus(String marketId, System.Collections.Generic.IList<ReplaceInstruction> instructions, String customerRef)
		{
			return new ReplaceExecutionReport();
		}

		/// <summary>
		/// Places the instructions on a single market. Any exception, including a converted error
		/// reply, makes it return null instead of a report.
		/// </summary>
		public PlaceExecutionReport placeOrdersUk(String marketId, String customerRef, System.Collections.Generic.IList<PlaceInstruction> placeInstructions, String locale = null)
		{
			try
			{
				var args = new Dictionary<String, Object>();
				args[MARKET_ID] = marketId;
				args[INSTRUCTIONS] = placeInstructions;
				args[CUSTOMER_REFERENCE] = customerRef;
				args[LOCALE] = locale;
				return InvokeBettingUk<PlaceExecutionReport>(PLACE_ORDERS_METHOD, args);
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public PlaceExecutionReport placeOrdersAus(String marketId, String customerRef, System.Collections.Generic.IList<PlaceInstruction> placeInstructions, String locale = null)
		{
			return new PlaceExecutionReport();
		}

		/// <summary>
		/// Same shape as listEventTypesUk, for listEvents: no catch, filter and locale only.
		/// </summary>
		public System.Collections.Generic.IList<EventResult> listEventsUk(MarketFilter marketFilter, String locale = null)
		{
			var args = new Dictionary<String, Object>();
			args[FILTER] = marketFilter;
			args[LOCALE] = locale;
			return InvokeBettingUk<System.Collections.Generic.List<EventResult>>(LIST_EVENTS_METHOD, args);
		}

		public System.Collections.Generic.IList<EventResult> listEventsAus(MarketFilter marketFilter, String locale = null)
		{
			return new System.Collections.Generic.List<EventResult>();
		}

		/// <summary>
		/// Same shape as listEventTypesUk, for listCompetitions.
		/// </summary>
		public System.Collections.Generic.IList<CompetitionResult> listCompetitionsUk(MarketFilter marketFilter, String locale = null)
		{
			var args = new Dictionary<String, Object>();
			args[FILTER] = marketFilter;
			args[LOCALE] = locale;
			return InvokeBettingUk<System.Collections.Generic.List<CompetitionResult>>(LIST_COMPETITIONS_METHOD, args);
		}

		public System.Collections.Generic.IList<CompetitionResult> listCompetitionsAus(MarketFilter marketFilter, String locale = null)
		{
			return new System.Collections.Generic.List<CompetitionResult>();
		}

		/// <summary>
		/// Same shape as listEventTypesUk, for listVenues.
		/// </summary>
		public System.Collections.Generic.IList<VenueResult> listVenuesUk(MarketFilter marketFilter, String locale = null)
		{
			var args = new Dictionary<String, Object>();
			args[FILTER] = marketFilter;
			args[LOCALE] = locale;
			return InvokeBettingUk<System.Collections.Generic.List<VenueResult>>(LIST_VENUES_METHOD, args);
		}

		public System.Collections.Generic.IList<VenueResult> listVenuesAus(MarketFilter marketFilter, String locale = null)
		{
			return new System.Collections.Generic.List<VenueResult>();
		}

		/// <summary>
		/// Lists current orders with every paging and sorting value sent as given, and
		/// orderProjection defaults to ALL. Any exception yields null.
		/// </summary>
		public CurrentOrderSummaryReport listCurrentOrdersUk(
			TimeRange placedDateRange,
			TimeRange dateRange,
			OrderBy orderBy,
			SortDir sortDir,
			int fromRecord,
			int recordCount,
			System.Collections.Generic.ISet<String> betIds = null,
			System.Collections.Generic.ISet<String> marketIds = null,
			OrderProjection orderProjection = OrderProjection.ALL
			)
		{
			try
			{
				var args = new Dictionary<String, Object>();
				args[BET_IDS] = betIds;
				args[MARKET_IDS] = marketIds;
				args[ORDER_PROJECTION] = orderProjection;
				args[DATE_RANGE] = dateRange;
				args[ORDER_BY] = orderBy;
				args[SORT_DIR] = sortDir;
				args[FROM_RECORD] = fromRecord;
				args[RECORD_COUNT] = recordCount;
				return InvokeBettingUk<CurrentOrderSummaryReport>(LIST_CURRENT_ORDERS, args);
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a new empty report without contacting any service. Its defaults, down to a
		/// record count of 1000, differ from listCurrentOrdersUk, which requires each paging and
		/// sorting argument.
		/// </summary>
		public CurrentOrderSummaryReport listCurrentOrdersAus(
			TimeRange placedDateRange = null,
			TimeRange dateRange = null,
			OrderBy orderBy = OrderBy.BY_MATCH_TIME,
			SortDir sortDir = SortDir.EARLIEST_TO_LATEST,
			int fromRecord = 0,
			int recordCount = 1000,
			System.Collections.Generic.ISet<String> betIds = null,
			System.Collections.Generic.ISet<String> marketIds = null,
			OrderProjection orderProjection = OrderProjection.ALL
			)
		{
			return new CurrentOrderSummaryReport();
		}

		/// <summary>
		/// Cancels on marketId. The instruction list defaults to null and is then still sent under
		/// the instructions key. Error replies are thrown to the caller.
		/// </summary>
		public CancelExecutionReport cancelOrdersUk(String marketId, String customerRef, System.Collections.Generic.IList<CancelInstruction> cancelInstruction = null)
		{
			var args = new Dictionary<String, Object>();
			args[MARKET_ID] = marketId;
			args[CUSTOMER_REFERENCE] = customerRef;
			args[INSTRUCTIONS] = cancelInstruction;
			return InvokeBettingUk<CancelExecutionReport>(CANCEL_ORDERS_METHOD, args);

		}

		public CancelExecutionReport cancelOrdersAus(String marketId, String customerRef, System.Collections.Generic.IList<CancelInstruction> cancelInstruction = null)
		{
			return new CancelExecutionReport();
		}
		/// <summary>
		/// Same as cancelOrdersUk but for updateOrders. The parameter named cancelInstruction
		/// carries UpdateInstruction items.
		/// </summary>
		public UpdateExecutionReport updateOrdersUk(String marketId, String customerRef, System.Collections.Generic.IList<UpdateInstruction> cancelInstruction = null)
		{
			var args = new Dictionary<String, Object>();
			args[MARKET_ID] = marketId;
			args[CUSTOMER_REFERENCE] = customerRef;
			args[INSTRUCTIONS] = cancelInstruction;
			return InvokeBettingUk<UpdateExecutionReport>(UPDATE_ORDERS_METHOD, args);
		}

		public UpdateExecutionReport updateOrdersAus(String marketId, String customerRef, System.Collections.Generic.IList<UpdateInstruction> cancelInstruction = null)
		{
			return new UpdateExecutionReport();
		}

		/// <summary>
		/// Always asks for the UK wallet and goes through InvokeAccountUk to the account URL.
		/// </summary>
		public AccountFundsResponse getAccountFundsUk()
		{
			var args = new Dictionary<String, Object>();
			args[WALLET] = Wallet.UK;
			return InvokeAccountUk<AccountFundsResponse>(GET_ACCOUNT_FUNDS_METHOD, args);
		}

		public AccountFundsResponse getAccountFundsAus()
		{
			return new AccountFundsResponse();
		}

		/// <summary>
		/// Passes null as args, so the params field holds whatever JsonConvert.Serialize produces
		/// for null.
		/// </summary>
		public AccountDetailsResponse getAccountDetailsUk()
		{
			var args = new Dictionary<String, Object>();
			return InvokeAccountUk<AccountDetailsResponse>(GET_ACCOUNT_DETAILS_METHOD, null);
		}

		public AccountDetailsResponse getAccountDetailsAus()
		{
			return new AccountDetailsResponse();
		}

		/// <summary>
		/// Is one of the two methods that InvokeAccountUk routes to CreateSpecialRequestAccountUk,
		/// which sends no application-key header and waits up to two minutes. Any exception maps to
		/// Status.FAILED.
		/// </summary>
		public Status activateApplicationSubscription(String subscriptionToken, String locale = null)
		{
			try
			{
				var args = new Dictionary<String, Object>();
				args[LOCALE] = locale;
				args[SUBSCRIPTION_TOKEN] = subscriptionToken;
				return InvokeAccountUk<Status>(ACTIVATE_APPLICATION_SUBSCRIPTION, args);
			}
			catch (Exception ex)
			{
				return Status.FAILED;
			}
		}

		/// <summary>
		/// Also routed to CreateSpecialRequestAccountUk. Any exception makes it return an empty
		/// string instead of an id.
		/// </summary>
		public String getVendorClientId(String locale = null)
		{
			try
			{
				var args = new Dictionary<String, Object>();
				args[LOCALE] = locale;

				return InvokeAccountUk<String>(GET_VENDOR_CLIENT_ID, args);
			}
			catch (Exception ex)
			{
				return "";
			}
		}

		/// <summary>
		/// Fetches the subscription history for the application key and client id. On any exception
		/// it returns a one-element list whose entry has SubscriptionStatus.ERROR, so failure shows
		/// up in the status of the single entry rather than as an empty list.
		/// </summary>
		public System.Collections.Generic.List<SubscriptionHistory> getApplicationSubscriptionHistory(String applicationKey, String clientID, String locale = null)
		{
			try
			{
				var args = new Dictionary<String, Object>();
				args[LOCALE] = locale;
				args[APPLICATION_KEY] = applicationKey;
				args[VENDOR_CLIENTID] = clientID;
				return InvokeAccountUk<System.Collections.Generic.List<SubscriptionHistory>>(GET_APPLICATION_SUBSCRIPTION_HISTORY, args);
			}
			catch (Exception ex)
			{

				var errorObject = new SubscriptionHistory();
				errorObject.SubscriptionStatus = SubscriptionStatus.ERROR;
				// The placeholder entry carries a fixed client reference string alongside the
				// ERROR status.
				errorObject.ClientReference = "laybotpro";

				var newList = new System.Collections.Generic.List<SubscriptionHistory>();
				newList.Add(errorObject);
				return newList;
			}
		}

		/// <summary>
		/// Builds a POST to EndPoint with the JSON-RPC content type and the constructor's
		/// CustomHeaders. It also sets keep-alive, automatic gzip and deflate decompression, and a
		/// timeout.
		/// </summary>
		protected WebRequest CreateWebRequest(Uri uri)
		{
			var request = WebRequest.Create(new Uri(EndPoint));

			((HttpWebRequest)request).UserAgent = @"Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/36.0.1985.143 Safari/537.36";
			((HttpWebRequest)request).Accept = "*/*";
			((HttpWebRequest)request).Host = @"api.betfair.com";

			request.Method = @"POST";

			request.ContentType = @"application/json-rpc";

			// AutomaticDecompression is set further down, so the response stream handed back is
			// already decompressed for gzip and deflate bodies, although the header also lists
			// sdch.
			request.Headers.Add(HttpRequestHeader.AcceptCharset, @"ISO-8859-1,utf-8");
			request.Headers.Add("Accept-Encoding", "gzip,deflate,sdch");

			request.UseDefaultCredentials = true;
			// Copies every name and value pair of CustomHeaders, so the key and token headers are
			// present only if they were given to the constructor.
			request.Headers.Add(CustomHeaders);
			((HttpWebRequest)request).KeepAlive = true;
			((HttpWebRequest)request).ServicePoint.Expect100Continue = false;
			((HttpWebRequest)request).ServicePoint.UseNagleAlgorithm = false;
			((HttpWebRequest)request).AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
			((HttpWebRequest)request).Timeout = 10000;
			// The Timeout of 10000 is in milliseconds, so GetRequestStream and GetResponse each
			// give up after ten seconds.
			return request;
		}

		// Executes a JSON-RPC method and returns its return value. 
		public T Invoke<T>(String method, IDictionary<String, Object> args = null)
		{
			// Rejects a null or empty method name before any network work.
			if (method == null) throw new System.ArgumentNullException("method");
			if (method.Length == 0) throw new System.ArgumentException(null, "method");

			var request = CreateWebRequest(new Uri(EndPoint));

			// The writer is disposed, which closes the request stream, before the response is
			// requested, so the whole body is written before the reply is read.
			using (var stream = request.GetRequestStream())
			using (var writer = new StreamWriter(stream, Encoding.UTF8))
			{
				// Id is fixed at 1; each call waits for its own reply, so ids are never compared.
				var rpc = new JsonRequest
				{
					Method = method,
					Id = 1,
					Params = args,
				};
				JsonConvert.Export(rpc, writer);
			}
			// Every call writes the method and its serialized arguments to the console, including
			// order instructions.
			System.Console.WriteLine("\nCalling: " + method + " With args: " + JsonConvert.Serialize(args));
			// GetWebResponse comes from the HttpWebClientProtocol base class; the response, stream
			// and reader are all disposed at the end of this block.
			using (var response = GetWebResponse(request))
			using (var responseStream = response.GetResponseStream())
			using (var reader = new StreamReader(responseStream, Encoding.UTF8))
			{
				var rpc = JsonConvert.Importreader<T>(reader);

				System.Console.WriteLine("\nGot Response: " + JsonConvert.Serialize(rpc));

				// An error member in the reply is rethrown as an APINGException; otherwise the
				// typed Result is returned.
				if (rpc.HasError)
				{
					throw ReconstituteException(rpc.Error);
				}

				return rpc.Result;
			}
		}


		/// <summary>
		/// Builds the JSON-RPC 2.0 envelope by string concatenation. The method name goes between
		/// quotes as is, and params is the serializer's output for args. For listEventTypes the
		/// text is {"jsonrpc": "2.0", "method":"SportsAPING/v1.2/listEventTypes","params":
		/// &lt;serialized dictionary&gt;, "id": 1}.
		/// </summary>
		public T InvokeBettingUk<T>(String method, IDictionary<String, Object> args = null)
		{
			if (method == null)
			{
				throw new System.ArgumentNullException("method");
			}
			if (method.Length == 0)
			{
				throw new System.ArgumentException(null, "method");
			}
			string argsString = null;
			argsString = "{\"jsonrpc\": \"2.0\", \"method\":\"" + method + "\",\"params\": " + JsonConvert.Serialize(args) +
						 ", \"id\": 1}";

			// Credentials come from Constants rather than CustomHeaders. CreateRequestBettingUk
			// returns the reply text, or an empty string when any exception occurred before the
			// body was read.
			var response = CreateRequestBettingUk(Constants.appId, Constants.sessionToken, argsString);
			// The cast is needed because the CreateRequest* methods are typed as object.
			var rpc = JsonConvert.Import<T>(response as string);
			if (rpc.HasError)
			{
				throw ReconstituteException(rpc.Error);
			}

			return rpc.Result;
		}
		/// <summary>
		/// Same as InvokeBettingUk but posts through CreateRequestBettingAus to the AU betting URL.
		/// None of the Aus operation methods in this class call it.
		/// </summary>
		public T InvokeBettingAus<T>(String method, IDictionary<String, Object> args = null)
		{
			if (method == null)
			{
				throw new System.ArgumentNullException("method");
			}
			if (method.Length == 0)
			{
				throw new System.ArgumentException(null, "method");
			}
			string argsString = null;
			argsString = "{\"jsonrpc\": \"2.0\", \"method\":\"" + method + "\",\"params\": " + JsonConvert.Serialize(args) + ", \"id\": 1}";

			var response = CreateRequestBettingAus(Constants.appId, Constants.sessionToken, argsString);
			var rpc = JsonConvert.Import<T>(response as string);

			if (rpc.HasError)
			{
				throw ReconstituteException(rpc.Error);
			}

			return rpc.Result;
		}

		/// <summary>
		/// Account counterpart of InvokeBettingUk, where the method name also decides which
		/// transport carries the request.
		/// </summary>
		public T InvokeAccountUk<T>(String method, IDictionary<String, Object> args = null)
		{
			if (method == null)
			{
				throw new System.ArgumentNullException("method");
			}
			if (method.Length == 0)
			{
				throw new System.ArgumentException(null, "method");
			}
			string argsString = null;
			argsString = "{\"jsonrpc\": \"2.0\", \"method\":\"" + method + "\",\"params\": " + JsonConvert.Serialize(args) + ", \"id\": 1}";

			object response;
			// Only getVendorClientId and activateApplicationSubscription take the special path.
			// They are matched by exact string equality with the constants, so any other name,
			// including one with a different version segment, goes to CreateRequestAccountUk.
			if (method.Equals(GET_VENDOR_CLIENT_ID) || method.Equals(ACTIVATE_APPLICATION_SUBSCRIPTION))
			{
				response = CreateSpecialRequestAccountUk(Constants.appId, Constants.sessionToken, argsString);
			}
			else
			{
				response = CreateRequestAccountUk(Constants.appId, Constants.sessionToken, argsString);
			}
			var rpc = JsonConvert.Import<T>(response as string);

			if (rpc.HasError)
			{
				throw ReconstituteException(rpc.Error);
			}

			return rpc.Result;
		}

		/// <summary>
		/// Posts through CreateRequestAccountAus to the AU account URL; the Aus account methods in
		/// this class return new objects and do not call it.
		/// </summary>
		public T InvokeAccountAus<T>(String method, IDictionary<String, Object> args = null)
		{
			if (method == null)
			{
				throw new System.ArgumentNullException("method");
			}
			if (method.Length == 0)
			{
				throw new System.ArgumentException(null, "method");
			}
			string argsString = null;
			argsString = "{\"jsonrpc\": \"2.0\", \"method\":\"" + method + "\",\"params\": " + JsonConvert.Serialize(args) + ", \"id\": 1}";

			var response = CreateRequestAccountAus(Constants.appId, Constants.sessionToken, argsString);
			var rpc = JsonConvert.Import<T>(response as string);

			if (rpc.HasError)
			{
				throw ReconstituteException(rpc.Error);
			}

			return rpc.Result;
		}

		/// <summary>
		/// Returns the navigation tree, reading it from a file in the working directory that is
		/// fetched again at most once per clock hour.
		/// </summary>
		public NavigationRoot getNavData()
		{
			// Because the hour is part of the name, the name changes every hour. A file written at
			// 14:59 is therefore not reused at 15:00, and the next call fetches again.
			string strDate = DateTime.Now.ToString("yyyy-MM-dd-HH");
			string strFileName = "navigation_data" + strDate + ".txt";
			string resp = "";

			try
			{

				string fileContents = "";
				if (!File.Exists(strFileName))
				{
					// On a miss, every older navigation_data*.txt in the directory is deleted
					// first, so only the current hour's file remains after a successful fetch.
					FileInfo[] files = new DirectoryInfo(@".").GetFiles("navigation_data*.txt");

					for (int i = 0; i < files.Length; i++)
					{
						files[i].Delete();
					}

					fileContents = (string)CreateNavigationRequest(Constants.appId, Constants.sessionToken, "");
					// Every occurrence of TBP in the raw text is replaced before caching, so the
					// file on disk already holds the replaced text and later reads skip this step.
					fileContents = fileContents.Replace("TBP", "To Be Placed");
					File.WriteAllText(strFileName, fileContents);
				}
				else
				{
					fileContents = File.ReadAllText(strFileName);
				}
				// The file holds only the tree, so it is wrapped in a minimal envelope with a
				// result member. JsonConvert.Import can then parse it the same way as a service
				// reply.
				resp = (string)(@"{ ""jsonrpc"": ""2.0"", ""result"": " + fileContents + "}");
				JsonResponse<NavigationRoot> newData = JsonConvert.Import<NavigationRoot>(resp);
				return newData.Result;
			}
			catch (Exception xe)
			{
				// On any failure, the exception and the text being parsed are logged. The current
				// hour's file is then deleted so the next call fetches again instead of rereading
				// the same content, and null is returned.
				Utilities.Exc(xe);
				Utilities.Exc(resp);
				File.Delete(strFileName);
				return null;
			}
		}

		/// <summary>
		/// Fetches the navigation menu with a GET to the configured URL, sending the app key and
		/// session token headers. It returns the body as text, or an empty string after any
		/// exception.
		/// </summary>
		public object CreateNavigationRequest(String AppKey, String SessToken, String postData)
		{
			String navigationMenu = LanneNex.Settings1.Default.BETFAIR_NAVIGATION_URL;

			HttpWebRequest request = null;
			WebResponse response = null;
			string status = "";
			string resultString = "";
			try
			{
				request = (HttpWebRequest)WebRequest.Create(new Uri(navigationMenu));
				request.Headers.Add(HttpRequestHeader.AcceptEncoding, @"gzip,deflate");
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
				request.Method = @"GET";
				request.Headers.Add(HttpRequestHeader.AcceptCharset, @"ISO-8859-1,utf-8");
				request.Headers.Add(APPKEY_HEADER, AppKey);
				request.Headers.Add(SESSION_TOKEN_HEADER, SessToken);
				//remove unnecessary headers that slow request time
				request.ServicePoint.Expect100Continue = false;

				// GetResponse throws a WebException for error status codes; the catch below writes
				// its message to the console and the method returns an empty string.
				response = (HttpWebResponse)request.GetResponse();
				status = ((HttpWebResponse)response).StatusDescription;
				var dataStream = response.GetResponseStream();
				using (var reader = new System.IO.StreamReader(dataStream))
					resultString = reader.ReadToEnd();

			}
			catch (Api_ng_sample_code.TO.APINGException)
			{
			}
			catch (Exception ex)
			{
				Console.Out.Write(ex.Message);
			}

			return resultString;
		}

		/// <summary>
		/// Rebuilds a service error as an APINGException. The error data names the exception in its
		/// exceptionname property, and the property with that name holds the details. For data with
		/// exceptionname "E" and a property E holding an object, that object's text is
		/// deserialized.
		/// </summary>
		private static Exception ReconstituteException(Api_ng_sample_code.Json.Exception ex)
		{

			JObject data = ex.Data;
			// Both properties must be present; JObject.Property returns null for a missing name,
			// and reading Value then throws NullReferenceException.
			String exceptionName = data.Property("exceptionname").Value.ToString();
			String exceptionDetails = data.Property(exceptionName).Value.ToString();
			return JsonConvert.Deserialize<APINGException>(exceptionDetails);
		}

		/// <summary>
		/// Posts postData to the betting URL from settings with the app key and session token
		/// headers, and returns the reply body as a string. Its code matches
		/// CreateRequestBettingUk.
		/// </summary>
		public object CreateRequest(String AppKey, String SessToken, String postData)
		{
			String strUrl = LanneNex.Settings1.Default.BETFAIR_BETTING_URL;

			HttpWebRequest request = null;
			Stream requestStream = null;
			string status = "";
			string resultString = "";
			try
			{
				request = (HttpWebRequest)WebRequest.Create(new Uri(strUrl));
				request.Headers.Add(HttpRequestHeader.AcceptEncoding, @"gzip,deflate");
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
				request.Method = @"POST";
				request.ContentType = "application/json-rpc";
				request.Headers.Add(HttpRequestHeader.AcceptCharset, @"ISO-8859-1,utf-8");
				request.Headers.Add(APPKEY_HEADER, AppKey);
				request.Headers.Add(SESSION_TOKEN_HEADER, SessToken);
				//remove unnecessary headers that slow request time
				request.ServicePoint.Expect100Continue = false;

				// The body is encoded as UTF-8, and ContentLength is set from the byte count
				// before GetRequestStream is called, so a character such as é adds 2 to the
				// length.
				byte[] bytes = Encoding.UTF8.GetBytes(postData);
				request.ContentLength = bytes.Length;
				requestStream = request.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);

				using (var response = request.GetResponse())
				using (var responseStream = response.GetResponseStream())
				using (var reader = new StreamReader(responseStream, Encoding.UTF8))
				{
					status = ((HttpWebResponse)response).StatusDescription;
					resultString = reader.ReadToEnd();
				}
			}
			catch (Api_ng_sample_code.TO.APINGException)
			{
			}
			catch (Exception ex)
			{
			}
			finally
			{
				// Closes the request stream whether writing, sending or reading succeeded or
				// failed.
				if (requestStream != null)
				{
					requestStream.Close();
				}
			}
			// Empty when any exception occurred before ReadToEnd finished, because every exception
			// is caught above.
			return resultString;
		}
		/// <summary>
		/// Transport for InvokeBettingUk: posts the JSON-RPC text to the betting URL from settings
		/// with app key and session token headers. It returns the body, or an empty string on any
		/// exception.
		/// </summary>
		public object CreateRequestBettingUk(String AppKey, String SessToken, String postData)
		{
			String strUrl = LanneNex.Settings1.Default.BETFAIR_BETTING_URL;

			HttpWebRequest request = null;
			Stream requestStream = null;
			string status = "";
			string resultString = "";
			try
			{
				request = (HttpWebRequest)WebRequest.Create(new Uri(strUrl));
				request.Headers.Add(HttpRequestHeader.AcceptEncoding, @"gzip,deflate");
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
				request.Method = @"POST";
				request.ContentType = "application/json-rpc";
				request.Headers.Add(HttpRequestHeader.AcceptCharset, @"ISO-8859-1,utf-8");
				request.Headers.Add(APPKEY_HEADER, AppKey);
				request.Headers.Add(SESSION_TOKEN_HEADER, SessToken);
				//remove unnecessary headers that slow request time
				request.ServicePoint.Expect100Continue = false;

				byte[] bytes = Encoding.UTF8.GetBytes(postData);
				request.ContentLength = bytes.Length;
				requestStream = request.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);

				using (var response = request.GetResponse())
				using (var responseStream = response.GetResponseStream())
				using (var reader = new StreamReader(responseStream, Encoding.UTF8))
				{
					status = ((HttpWebResponse)response).StatusDescription;
					resultString = reader.ReadToEnd();
				}
			}
			catch (Api_ng_sample_code.TO.APINGException)
			{
			}
			catch (Exception ex)
			{
			}
			finally
			{
				if (requestStream != null)
				{
					requestStream.Close();
				}
			}
			return resultString;
		}

		/// <summary>
		/// Same as CreateRequestBettingUk except that the URL is the AU betting setting.
		/// </summary>
		public object CreateRequestBettingAus(String AppKey, String SessToken, String postData)
		{
			String strUrl = LanneNex.Settings1.Default.BETFAIR_AU_BETTING_URL;

			HttpWebRequest request = null;
			Stream requestStream = null;
			string status = "";
			string resultString = "";
			try
			{
				request = (HttpWebRequest)WebRequest.Create(new Uri(strUrl));
				request.Headers.Add(HttpRequestHeader.AcceptEncoding, @"gzip,deflate");
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
				request.Method = @"POST";
				request.ContentType = "application/json-rpc";
				request.Headers.Add(HttpRequestHeader.AcceptCharset, @"ISO-8859-1,utf-8");
				request.Headers.Add(APPKEY_HEADER, AppKey);
				request.Headers.Add(SESSION_TOKEN_HEADER, SessToken);
				//remove unnecessary headers that slow request time
				request.ServicePoint.Expect100Continue = false;

				byte[] bytes = Encoding.UTF8.GetBytes(postData);
				request.ContentLength = bytes.Length;
				requestStream = request.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);

				using (var response = request.GetResponse())
				using (var responseStream = response.GetResponseStream())
				using (var reader = new StreamReader(responseStream, Encoding.UTF8))
				{
					status = ((HttpWebResponse)response).StatusDescription;
					resultString = reader.ReadToEnd();
				}
			}
			catch (Api_ng_sample_code.TO.APINGException)
			{
			}
			catch (Exception ex)
			{
			}
			finally
			{
				if (requestStream != null)
				{
					requestStream.Close();
				}
			}
			return resultString;
		}

		/// <summary>
		/// Account transport used by InvokeAccountUk for every method except the two routed to
		/// CreateSpecialRequestAccountUk.
		/// </summary>
		public object CreateRequestAccountUk(String AppKey, String SessToken, String postData)
		{
			String strUrl = LanneNex.Settings1.Default.BETFAIR_ACCOUNT_URL;

			HttpWebRequest request = null;
			Stream requestStream = null;
			string status = "";
			string resultString = "";
			try
			{
				request = (HttpWebRequest)WebRequest.Create(new Uri(strUrl));
				request.Headers.Add(HttpRequestHeader.AcceptEncoding, @"gzip,deflate");
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
				request.Method = @"POST";
				request.ContentType = "application/json-rpc";
				request.Headers.Add(HttpRequestHeader.AcceptCharset, @"ISO-8859-1,utf-8");
				request.Headers.Add(APPKEY_HEADER, AppKey);
				request.Headers.Add(SESSION_TOKEN_HEADER, SessToken);
				//remove unnecessary headers that slow request time
				request.ServicePoint.Expect100Continue = false;

				byte[] bytes = Encoding.UTF8.GetBytes(postData);
				request.ContentLength = bytes.Length;
				requestStream = request.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				using (var response = request.GetResponse())
				using (var responseStream = response.GetResponseStream())
				using (var reader = new StreamReader(responseStream, Encoding.UTF8))
				{
					status = ((HttpWebResponse)response).StatusDescription;
					resultString = reader.ReadToEnd();
				}
			}
			catch (Api_ng_sample_code.TO.APINGException)
			{
			}
			catch (Exception ex)
			{
			}
			finally
			{
				if (requestStream != null)
				{
					requestStream.Close();
				}
			}
			return resultString;
		}

		/// <summary>
		/// Differs from CreateRequestAccountUk in two ways: the request waits up to 120000 ms, two
		/// minutes, instead of the default 100 seconds, and only the session token header is sent.
		/// </summary>
		public object CreateSpecialRequestAccountUk(String AppKey, String SessToken, String postData)
		{
			String strUrl = LanneNex.Settings1.Default.BETFAIR_ACCOUNT_URL;

			HttpWebRequest request = null;
			Stream requestStream = null;
			string status = "";
			string resultString = "";
			try
			{
				request = (HttpWebRequest)WebRequest.Create(new Uri(strUrl));

				request.Timeout = 120000;
				request.Headers.Add(HttpRequestHeader.AcceptEncoding, @"gzip,deflate");
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
				request.Method = @"POST";
				request.ContentType = "application/json-rpc";
				request.Headers.Add(HttpRequestHeader.AcceptCharset, @"ISO-8859-1,utf-8");
				request.Headers.Add(SESSION_TOKEN_HEADER, SessToken);
				//remove unnecessary headers that slow request time
				request.ServicePoint.Expect100Continue = false;

				byte[] bytes = Encoding.UTF8.GetBytes(postData);
				request.ContentLength = bytes.Length;
				requestStream = request.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				using (var response = request.GetResponse())
				using (var responseStream = response.GetResponseStream())
				using (var reader = new StreamReader(responseStream, Encoding.UTF8))
				{
					status = ((HttpWebResponse)response).StatusDescription;
					resultString = reader.ReadToEnd();
				}
			}
			catch (Api_ng_sample_code.TO.APINGException)
			{
			}
			catch (Exception ex)
			{
			}
			finally
			{
				if (requestStream != null)
				{
					requestStream.Close();
				}
			}
			return resultString;
		}

		/// <summary>
		/// Same as CreateRequestAccountUk but for the AU account URL; InvokeAccountAus is the only
		/// caller in this class.
		/// </summary>
		public object CreateRequestAccountAus(String AppKey, String SessToken, String postData)
		{
			String strUrl = LanneNex.Settings1.Default.BETFAIR_AU_ACCOUNT_URL;

			HttpWebRequest request = null;
			Stream requestStream = null;
			string status = "";
			string resultString = "";
			try
			{
				request = (HttpWebRequest)WebRequest.Create(new Uri(strUrl));
				request.Headers.Add(HttpRequestHeader.AcceptEncoding, @"gzip,deflate");
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
				request.Method = @"POST";
				request.ContentType = "application/json-rpc";
				request.Headers.Add(HttpRequestHeader.AcceptCharset, @"ISO-8859-1,utf-8");
				request.Headers.Add(APPKEY_HEADER, AppKey);
				request.Headers.Add(SESSION_TOKEN_HEADER, SessToken);
				//remove unnecessary headers that slow request time
				request.ServicePoint.Expect100Continue = false;

				byte[] bytes = Encoding.UTF8.GetBytes(postData);
				request.ContentLength = bytes.Length;
				requestStream = request.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				using (var response = request.GetResponse())
				using (var responseStream = response.GetResponseStream())
				using (var reader = new StreamReader(responseStream, Encoding.UTF8))
				{
					status = ((HttpWebResponse)response).StatusDescription;
					resultString = reader.ReadToEnd();
				}
			}
			catch (Api_ng_sample_code.TO.APINGException)
			{
			}
			catch (Exception ex)
			{
			}
			finally
			{
				if (requestStream != null)
				{
					requestStream.Close();
				}
			}
			return resultString;
		}
	}
}
