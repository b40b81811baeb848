namespace LanneNex.uk.co.betdaq.gbextrader {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReadOnlyService", Namespace="http://www.GlobalBettingExchange.com/ExternalAPI/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Order[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseResponse))]
    public class ReadOnlyService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private ExternalApiHeader externalApiHeaderValueField;
        
        private System.Threading.SendOrPostCallback ListSelectionsChangedSinceOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListTopLevelEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEventSubTreeWithSelectionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEventSubTreeNoSelectionsOperationCompleted;

        private System.Threading.SendOrPostCallback GetMarketInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListMarketWithdrawalHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPricesOperationCompleted;

        private System.Threading.SendOrPostCallback GetOddsLadderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrentSelectionSequenceNumberOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public ReadOnlyService() {
            this.Url = global::LanneNex.Properties.Settings.Default.BetBot_uk_co_betdaq_gbextrader_ReadOnlyService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public ExternalApiHeader ExternalApiHeaderValue {
            get {
                return this.externalApiHeaderValueField;
            }
            set {
                this.externalApiHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ListSelectionsChangedSinceCompletedEventHandler ListSelectionsChangedSinceCompleted;
        
        /// <remarks/>
        public event ListTopLevelEventsCompletedEventHandler ListTopLevelEventsCompleted;
        
        /// <remarks/>
        public event GetEventSubTreeWithSelectionsCompletedEventHandler GetEventSubTreeWithSelectionsCompleted;
        
        /// <remarks/>
        public event GetEventSubTreeNoSelectionsCompletedEventHandler GetEventSubTreeNoSelectionsCompleted;

        /// <remarks/>
        public event GetMarketInformationCompletedEventHandler GetMarketInformationCompleted;
        
        /// <remarks/>
        public event ListMarketWithdrawalHistoryCompletedEventHandler ListMarketWithdrawalHistoryCompleted;
        
        /// <remarks/>
        public event GetPricesCompletedEventHandler GetPricesCompleted;

        /// <remarks/>
        public event GetOddsLadderCompletedEventHandler GetOddsLadderCompleted;
        
        /// <remarks/>
        public event GetCurrentSelectionSequenceNumberCompletedEventHandler GetCurrentSelectionSequenceNumberCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ExternalApiHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.GlobalBettingExchange.com/ExternalAPI/ListSelectionsChangedSince", RequestNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", ResponseNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ListSelectionsChangedSinceResponse ListSelectionsChangedSince(ListSelectionsChangedSinceRequest listSelectionsChangedSinceRequest) {
            object[] results = this.Invoke("ListSelectionsChangedSince", new object[] {
                        listSelectionsChangedSinceRequest});
            return ((ListSelectionsChangedSinceResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListSelectionsChangedSince(ListSelectionsChangedSinceRequest listSelectionsChangedSinceRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListSelectionsChangedSince", new object[] {
                        listSelectionsChangedSinceRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public ListSelectionsChangedSinceResponse EndListSelectionsChangedSince(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ListSelectionsChangedSinceResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ListSelectionsChangedSinceAsync(ListSelectionsChangedSinceRequest listSelectionsChangedSinceRequest) {
            this.ListSelectionsChangedSinceAsync(listSelectionsChangedSinceRequest, null);
        }
        
        /// <remarks/>
        public void ListSelectionsChangedSinceAsync(ListSelectionsChangedSinceRequest listSelectionsChangedSinceRequest, object userState) {
            if ((this.ListSelectionsChangedSinceOperationCompleted == null)) {
                this.ListSelectionsChangedSinceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListSelectionsChangedSinceOperationCompleted);
            }
            this.InvokeAsync("ListSelectionsChangedSince", new object[] {
                        listSelectionsChangedSinceRequest}, this.ListSelectionsChangedSinceOperationCompleted, userState);
        }
        
        private void OnListSelectionsChangedSinceOperationCompleted(object arg) {
            if ((this.ListSelectionsChangedSinceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListSelectionsChangedSinceCompleted(this, new ListSelectionsChangedSinceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ExternalApiHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.GlobalBettingExchange.com/ExternalAPI/ListTopLevelEvents", RequestNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", ResponseNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ListTopLevelEventsResponse ListTopLevelEvents(ListTopLevelEventsRequest listTopLevelEventsRequest) {
            object[] results = this.Invoke("ListTopLevelEvents", new object[] {
                        listTopLevelEventsRequest});
            return ((ListTopLevelEventsResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListTopLevelEvents(ListTopLevelEventsRequest listTopLevelEventsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListTopLevelEvents", new object[] {
                        listTopLevelEventsRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public ListTopLevelEventsResponse EndListTopLevelEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ListTopLevelEventsResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ListTopLevelEventsAsync(ListTopLevelEventsRequest listTopLevelEventsRequest) {
            this.ListTopLevelEventsAsync(listTopLevelEventsRequest, null);
        }
        
        /// <remarks/>
        public void ListTopLevelEventsAsync(ListTopLevelEventsRequest listTopLevelEventsRequest, object userState) {
            if ((this.ListTopLevelEventsOperationCompleted == null)) {
                this.ListTopLevelEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListTopLevelEventsOperationCompleted);
            }
            this.InvokeAsync("ListTopLevelEvents", new object[] {
                        listTopLevelEventsRequest}, this.ListTopLevelEventsOperationCompleted, userState);
        }
        
        private void OnListTopLevelEventsOperationCompleted(object arg) {
            if ((this.ListTopLevelEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListTopLevelEventsCompleted(this, new ListTopLevelEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ExternalApiHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.GlobalBettingExchange.com/ExternalAPI/GetEventSubTreeWithSelections", RequestNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", ResponseNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetEventSubTreeWithSelectionsResponse GetEventSubTreeWithSelections(GetEventSubTreeWithSelectionsRequest getEventSubTreeWithSelectionsRequest) {
            object[] results = this.Invoke("GetEventSubTreeWithSelections", new object[] {
                        getEventSubTreeWithSelectionsRequest});
            return ((GetEventSubTreeWithSelectionsResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetEventSubTreeWithSelections(GetEventSubTreeWithSelectionsRequest getEventSubTreeWithSelectionsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEventSubTreeWithSelections", new object[] {
                        getEventSubTreeWithSelectionsRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetEventSubTreeWithSelectionsResponse EndGetEventSubTreeWithSelections(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetEventSubTreeWithSelectionsResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetEventSubTreeWithSelectionsAsync(GetEventSubTreeWithSelectionsRequest getEventSubTreeWithSelectionsRequest) {
            this.GetEventSubTreeWithSelectionsAsync(getEventSubTreeWithSelectionsRequest, null);
        }
        
        /// <remarks/>
        public void GetEventSubTreeWithSelectionsAsync(GetEventSubTreeWithSelectionsRequest getEventSubTreeWithSelectionsRequest, object userState) {
            if ((this.GetEventSubTreeWithSelectionsOperationCompleted == null)) {
                this.GetEventSubTreeWithSelectionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEventSubTreeWithSelectionsOperationCompleted);
            }
            this.InvokeAsync("GetEventSubTreeWithSelections", new object[] {
                        getEventSubTreeWithSelectionsRequest}, this.GetEventSubTreeWithSelectionsOperationCompleted, userState);
        }
        
        private void OnGetEventSubTreeWithSelectionsOperationCompleted(object arg) {
            if ((this.GetEventSubTreeWithSelectionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEventSubTreeWithSelectionsCompleted(this, new GetEventSubTreeWithSelectionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ExternalApiHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.GlobalBettingExchange.com/ExternalAPI/GetEventSubTreeNoSelections", RequestNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", ResponseNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetEventSubTreeNoSelectionsResponse GetEventSubTreeNoSelections(GetEventSubTreeNoSelectionsRequest getEventSubTreeNoSelectionsRequest) {
            object[] results = this.Invoke("GetEventSubTreeNoSelections", new object[] {
                        getEventSubTreeNoSelectionsRequest});
            return ((GetEventSubTreeNoSelectionsResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetEventSubTreeNoSelections(GetEventSubTreeNoSelectionsRequest getEventSubTreeNoSelectionsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEventSubTreeNoSelections", new object[] {
                        getEventSubTreeNoSelectionsRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetEventSubTreeNoSelectionsResponse EndGetEventSubTreeNoSelections(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetEventSubTreeNoSelectionsResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetEventSubTreeNoSelectionsAsync(GetEventSubTreeNoSelectionsRequest getEventSubTreeNoSelectionsRequest) {
            this.GetEventSubTreeNoSelectionsAsync(getEventSubTreeNoSelectionsRequest, null);
        }
        
        /// <remarks/>
        public void GetEventSubTreeNoSelectionsAsync(GetEventSubTreeNoSelectionsRequest getEventSubTreeNoSelectionsRequest, object userState) {
            if ((this.GetEventSubTreeNoSelectionsOperationCompleted == null)) {
                this.GetEventSubTreeNoSelectionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEventSubTreeNoSelectionsOperationCompleted);
            }
            this.InvokeAsync("GetEventSubTreeNoSelections", new object[] {
                        getEventSubTreeNoSelectionsRequest}, this.GetEventSubTreeNoSelectionsOperationCompleted, userState);
        }
        
        private void OnGetEventSubTreeNoSelectionsOperationCompleted(object arg) {
            if ((this.GetEventSubTreeNoSelectionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEventSubTreeNoSelectionsCompleted(this, new GetEventSubTreeNoSelectionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ExternalApiHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.GlobalBettingExchange.com/ExternalAPI/GetMarketInformation", RequestNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", ResponseNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetMarketInformationResponse GetMarketInformation(GetMarketInformationRequest getMarketInformationRequest) {
            object[] results = this.Invoke("GetMarketInformation", new object[] {
                        getMarketInformationRequest});
            return ((GetMarketInformationResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetMarketInformation(GetMarketInformationRequest getMarketInformationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMarketInformation", new object[] {
                        getMarketInformationRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetMarketInformationResponse EndGetMarketInformation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetMarketInformationResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetMarketInformationAsync(GetMarketInformationRequest getMarketInformationRequest) {
            this.GetMarketInformationAsync(getMarketInformationRequest, null);
        }
        
        /// <remarks/>
        public void GetMarketInformationAsync(GetMarketInformationRequest getMarketInformationRequest, object userState) {
            if ((this.GetMarketInformationOperationCompleted == null)) {
                this.GetMarketInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMarketInformationOperationCompleted);
            }
            this.InvokeAsync("GetMarketInformation", new object[] {
                        getMarketInformationRequest}, this.GetMarketInformationOperationCompleted, userState);
        }
        
        private void OnGetMarketInformationOperationCompleted(object arg) {
            if ((this.GetMarketInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMarketInformationCompleted(this, new GetMarketInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ExternalApiHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.GlobalBettingExchange.com/ExternalAPI/ListMarketWithdrawalHistory", RequestNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", ResponseNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ListMarketWithdrawalHistoryResponse ListMarketWithdrawalHistory(ListMarketWithdrawalHistoryRequest listMarketWithdrawalHistoryRequest) {
            object[] results = this.Invoke("ListMarketWithdrawalHistory", new object[] {
                        listMarketWithdrawalHistoryRequest});
            return ((ListMarketWithdrawalHistoryResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListMarketWithdrawalHistory(ListMarketWithdrawalHistoryRequest listMarketWithdrawalHistoryRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListMarketWithdrawalHistory", new object[] {
                        listMarketWithdrawalHistoryRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public ListMarketWithdrawalHistoryResponse EndListMarketWithdrawalHistory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ListMarketWithdrawalHistoryResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ListMarketWithdrawalHistoryAsync(ListMarketWithdrawalHistoryRequest listMarketWithdrawalHistoryRequest) {
            this.ListMarketWithdrawalHistoryAsync(listMarketWithdrawalHistoryRequest, null);
        }
        
        /// <remarks/>
        public void ListMarketWithdrawalHistoryAsync(ListMarketWithdrawalHistoryRequest listMarketWithdrawalHistoryRequest, object userState) {
            if ((this.ListMarketWithdrawalHistoryOperationCompleted == null)) {
                this.ListMarketWithdrawalHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListMarketWithdrawalHistoryOperationCompleted);
            }
            this.InvokeAsync("ListMarketWithdrawalHistory", new object[] {
                        listMarketWithdrawalHistoryRequest}, this.ListMarketWithdrawalHistoryOperationCompleted, userState);
        }
        
        private void OnListMarketWithdrawalHistoryOperationCompleted(object arg) {
            if ((this.ListMarketWithdrawalHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListMarketWithdrawalHistoryCompleted(this, new ListMarketWithdrawalHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ExternalApiHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.GlobalBettingExchange.com/ExternalAPI/GetPrices", RequestNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", ResponseNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetPricesResponse GetPrices(GetPricesRequest getPricesRequest) {
            object[] results = this.Invoke("GetPrices", new object[] {
                        getPricesRequest});
            return ((GetPricesResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPrices(GetPricesRequest getPricesRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPrices", new object[] {
                        getPricesRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetPricesResponse EndGetPrices(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetPricesResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetPricesAsync(GetPricesRequest getPricesRequest) {
            this.GetPricesAsync(getPricesRequest, null);
        }
        
        /// <remarks/>
        public void GetPricesAsync(GetPricesRequest getPricesRequest, object userState) {
            if ((this.GetPricesOperationCompleted == null)) {
                this.GetPricesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPricesOperationCompleted);
            }
            this.InvokeAsync("GetPrices", new object[] {
                        getPricesRequest}, this.GetPricesOperationCompleted, userState);
        }
        
        private void OnGetPricesOperationCompleted(object arg) {
            if ((this.GetPricesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPricesCompleted(this, new GetPricesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ExternalApiHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.GlobalBettingExchange.com/ExternalAPI/GetOddsLadder", RequestNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", ResponseNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetOddsLadderResponse GetOddsLadder(GetOddsLadderRequest getOddsLadderRequest) {
            object[] results = this.Invoke("GetOddsLadder", new object[] {
                        getOddsLadderRequest});
            return ((GetOddsLadderResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetOddsLadder(GetOddsLadderRequest getOddsLadderRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOddsLadder", new object[] {
                        getOddsLadderRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetOddsLadderResponse EndGetOddsLadder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetOddsLadderResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetOddsLadderAsync(GetOddsLadderRequest getOddsLadderRequest) {
            this.GetOddsLadderAsync(getOddsLadderRequest, null);
        }
        
        /// <remarks/>
        public void GetOddsLadderAsync(GetOddsLadderRequest getOddsLadderRequest, object userState) {
            if ((this.GetOddsLadderOperationCompleted == null)) {
                this.GetOddsLadderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOddsLadderOperationCompleted);
            }
            this.InvokeAsync("GetOddsLadder", new object[] {
                        getOddsLadderRequest}, this.GetOddsLadderOperationCompleted, userState);
        }
        
        private void OnGetOddsLadderOperationCompleted(object arg) {
            if ((this.GetOddsLadderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOddsLadderCompleted(this, new GetOddsLadderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ExternalApiHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.GlobalBettingExchange.com/ExternalAPI/GetCurrentSelectionSequenceNumber", RequestNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", ResponseNamespace="http://www.GlobalBettingExchange.com/ExternalAPI/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetCurrentSelectionSequenceNumberResponse GetCurrentSelectionSequenceNumber(GetCurrentSelectionSequenceNumberRequest getCurrentSelectionSequenceNumberRequest) {
            object[] results = this.Invoke("GetCurrentSelectionSequenceNumber", new object[] {
                        getCurrentSelectionSequenceNumberRequest});
            return ((GetCurrentSelectionSequenceNumberResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCurrentSelectionSequenceNumber(GetCurrentSelectionSequenceNumberRequest getCurrentSelectionSequenceNumberRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCurrentSelectionSequenceNumber", new object[] {
                        getCurrentSelectionSequenceNumberRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetCurrentSelectionSequenceNumberResponse EndGetCurrentSelectionSequenceNumber(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetCurrentSelectionSequenceNumberResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetCurrentSelectionSequenceNumberAsync(GetCurrentSelectionSequenceNumberRequest getCurrentSelectionSequenceNumberRequest) {
            this.GetCurrentSelectionSequenceNumberAsync(getCurrentSelectionSequenceNumberRequest, null);
        }
        
        /// <remarks/>
        public void GetCurrentSelectionSequenceNumberAsync(GetCurrentSelectionSequenceNumberRequest getCurrentSelectionSequenceNumberRequest, object userState) {
            if ((this.GetCurrentSelectionSequenceNumberOperationCompleted == null)) {
                this.GetCurrentSelectionSequenceNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCurrentSelectionSequenceNumberOperationCompleted);
            }
            this.InvokeAsync("GetCurrentSelectionSequenceNumber", new object[] {
                        getCurrentSelectionSequenceNumberRequest}, this.GetCurrentSelectionSequenceNumberOperationCompleted, userState);
        }
        
        private void OnGetCurrentSelectionSequenceNumberOperationCompleted(object arg) {
            if ((this.GetCurrentSelectionSequenceNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCurrentSelectionSequenceNumberCompleted(this, new GetCurrentSelectionSequenceNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
