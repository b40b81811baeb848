using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LanneNex.betfair.UK.exchange
{
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getSilksCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getSilksCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetSilksResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetSilksResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getSilksV2CompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getSilksV2CompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetSilksV2Resp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetSilksV2Resp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getAccountFundsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getAccountFundsCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetAccountFundsResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetAccountFundsResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class heartbeatCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal heartbeatCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public HeartbeatResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((HeartbeatResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class cancelBetsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal cancelBetsCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public CancelBetsResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((CancelBetsResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class cancelBetsByMarketCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal cancelBetsByMarketCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public CancelBetsByMarketResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((CancelBetsByMarketResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class updateBetsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal updateBetsCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public UpdateBetsResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((UpdateBetsResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class placeBetsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal placeBetsCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public PlaceBetsResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((PlaceBetsResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getMarketCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getMarketCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetMarketResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetMarketResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getMarketInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getMarketInfoCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetMarketInfoResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetMarketInfoResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getMarketPricesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getMarketPricesCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetMarketPricesResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetMarketPricesResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getCompleteMarketPricesCompressedCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getCompleteMarketPricesCompressedCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetCompleteMarketPricesCompressedResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetCompleteMarketPricesCompressedResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getMarketTradedVolumeCompressedCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getMarketTradedVolumeCompressedCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetMarketTradedVolumeCompressedResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetMarketTradedVolumeCompressedResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getMarketPricesCompressedCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getMarketPricesCompressedCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetMarketPricesCompressedResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetMarketPricesCompressedResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getAllMarketsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getAllMarketsCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetAllMarketsResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetAllMarketsResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getInPlayMarketsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getInPlayMarketsCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetInPlayMarketsResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetInPlayMarketsResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getPrivateMarketsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getPrivateMarketsCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetPrivateMarketsResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetPrivateMarketsResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getCurrentBetsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getCurrentBetsCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetCurrentBetsResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetCurrentBetsResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getCurrentBetsLiteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getCurrentBetsLiteCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetCurrentBetsLiteResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetCurrentBetsLiteResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getMUBetsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getMUBetsCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetMUBetsResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetMUBetsResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getMUBetsLiteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getMUBetsLiteCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetMUBetsLiteResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetMUBetsLiteResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getDetailAvailableMktDepthCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getDetailAvailableMktDepthCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetDetailedAvailableMktDepthResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetDetailedAvailableMktDepthResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getMarketTradedVolumeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getMarketTradedVolumeCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetMarketTradedVolumeResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetMarketTradedVolumeResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getBetHistoryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getBetHistoryCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetBetHistoryResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetBetHistoryResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getAccountStatementCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getAccountStatementCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetAccountStatementResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetAccountStatementResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getMarketProfitAndLossCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getMarketProfitAndLossCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetMarketProfitAndLossResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetMarketProfitAndLossResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getBetCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getBetCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetBetResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetBetResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getCouponCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getCouponCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetCouponResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetCouponResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getBetLiteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getBetLiteCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetBetLiteResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetBetLiteResp)(this.results[0]));
            }
        }
    }

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class getBetMatchesLiteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Object[] results;

        internal getBetMatchesLiteCompletedEventArgs(Object[] results, Exception exception, bool cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public GetBetMatchesLiteResp Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((GetBetMatchesLiteResp)(this.results[0]));
            }
        }
    }
}
