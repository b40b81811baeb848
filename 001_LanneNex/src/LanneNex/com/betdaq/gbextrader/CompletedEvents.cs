/*
 * Event-argument classes and handler delegates for the completion events of the Betdaq proxy's
 * asynchronous calls. BetdaqCompletedEventArgs<T> keeps the raw results array from a finished call
 * and exposes its first entry, cast to T, as Result. Each operation then gets a delegate in the
 * usual sender/e shape and a subclass that fixes T to that operation's response type. All
 * constructors are internal, so only this assembly creates these arguments. The results, any
 * exception, the cancelled flag and the caller's user state are passed straight through.
 */
namespace LanneNex.com.betdaq.gbextrader
{
    // Completion events of the asynchronous proxy calls (ReadOnlyService.cs, SecureService.cs).
    public class BetdaqCompletedEventArgs<T> : System.ComponentModel.AsyncCompletedEventArgs
    {
        /// <summary>
        /// The array is kept as passed, not copied, and index 0 holds the operation's response.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// exception, cancelled and userState go to AsyncCompletedEventArgs, which exposes them as
        /// Error, Cancelled and UserState.
        /// </summary>
        internal BetdaqCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// RaiseExceptionIfNecessary throws a TargetInvocationException wrapping Error when the
        /// call failed, and an InvalidOperationException when it was cancelled. Result therefore
        /// yields a value only after success; a null results array would then fail here with a
        /// NullReferenceException.
        /// </summary>
        public T Result { get { RaiseExceptionIfNecessary(); return (T)results[0]; } }
    }

    /// <summary>
    /// r, e, c and u are the results, exception, cancelled flag and user state, handed to the base
    /// unchanged, and this shape repeats for every operation below. A handler tests e.Error and
    /// e.Cancelled before reading e.Result, because Result rethrows on either.
    /// </summary>
    public delegate void CancelAllOrdersCompletedEventHandler(object sender, CancelAllOrdersCompletedEventArgs e);
    public class CancelAllOrdersCompletedEventArgs : BetdaqCompletedEventArgs<CancelAllOrdersResponse> { internal CancelAllOrdersCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void CancelAllOrdersOnMarketCompletedEventHandler(object sender, CancelAllOrdersOnMarketCompletedEventArgs e);
    /// <summary>
    /// Like every response below that adds no fields, CancelAllOrdersOnMarketResponse gives Result
    /// only ReturnStatus and Timestamp, so the return code is the whole outcome.
    /// </summary>
    public class CancelAllOrdersOnMarketCompletedEventArgs : BetdaqCompletedEventArgs<CancelAllOrdersOnMarketResponse> { internal CancelAllOrdersOnMarketCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void CancelOrdersCompletedEventHandler(object sender, CancelOrdersCompletedEventArgs e);
    /// <summary>
    /// Result is a CancelOrdersResponse, whose outcome is its ReturnStatus code and description.
    /// </summary>
    public class CancelOrdersCompletedEventArgs : BetdaqCompletedEventArgs<CancelOrdersResponse> { internal CancelOrdersCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void ChangeHeartbeatRegistrationCompletedEventHandler(object sender, ChangeHeartbeatRegistrationCompletedEventArgs e);
    public class ChangeHeartbeatRegistrationCompletedEventArgs : BetdaqCompletedEventArgs<ChangeHeartbeatRegistrationResponse> { internal ChangeHeartbeatRegistrationCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void ChangePasswordCompletedEventHandler(object sender, ChangePasswordCompletedEventArgs e);
    public class ChangePasswordCompletedEventArgs : BetdaqCompletedEventArgs<ChangePasswordResponse> { internal ChangePasswordCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void DeregisterHeartbeatCompletedEventHandler(object sender, DeregisterHeartbeatCompletedEventArgs e);
    public class DeregisterHeartbeatCompletedEventArgs : BetdaqCompletedEventArgs<DeregisterHeartbeatResponse> { internal DeregisterHeartbeatCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void GetAccountBalancesCompletedEventHandler(object sender, GetAccountBalancesCompletedEventArgs e);
    /// <summary>
    /// Here Result carries Currency, AvailableFunds, Balance, Credit and Exposure besides
    /// ReturnStatus and Timestamp.
    /// </summary>
    public class GetAccountBalancesCompletedEventArgs : BetdaqCompletedEventArgs<GetAccountBalancesResponse> { internal GetAccountBalancesCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void GetCurrentSelectionSequenceNumberCompletedEventHandler(object sender, GetCurrentSelectionSequenceNumberCompletedEventArgs e);
    public class GetCurrentSelectionSequenceNumberCompletedEventArgs : BetdaqCompletedEventArgs<GetCurrentSelectionSequenceNumberResponse> { internal GetCurrentSelectionSequenceNumberCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void GetEventSubTreeNoSelectionsCompletedEventHandler(object sender, GetEventSubTreeNoSelectionsCompletedEventArgs e);
    public class GetEventSubTreeNoSelectionsCompletedEventArgs : BetdaqCompletedEventArgs<GetEventSubTreeNoSelectionsResponse> { internal GetEventSubTreeNoSelectionsCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void GetEventSubTreeWithSelectionsCompletedEventHandler(object sender, GetEventSubTreeWithSelectionsCompletedEventArgs e);
    public class GetEventSubTreeWithSelectionsCompletedEventArgs : BetdaqCompletedEventArgs<GetEventSubTreeWithSelectionsResponse> { internal GetEventSubTreeWithSelectionsCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void GetMarketInformationCompletedEventHandler(object sender, GetMarketInformationCompletedEventArgs e);
    /// <summary>
    /// Here Result.Markets holds one MarketType per market, each with its status, in-running flag,
    /// withdrawal sequence number and selections.
    /// </summary>
    public class GetMarketInformationCompletedEventArgs : BetdaqCompletedEventArgs<GetMarketInformationResponse> { internal GetMarketInformationCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void GetOddsLadderCompletedEventHandler(object sender, GetOddsLadderCompletedEventArgs e);
    public class GetOddsLadderCompletedEventArgs : BetdaqCompletedEventArgs<GetOddsLadderResponse> { internal GetOddsLadderCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void GetOrderDetailsCompletedEventHandler(object sender, GetOrderDetailsCompletedEventArgs e);
    public class GetOrderDetailsCompletedEventArgs : BetdaqCompletedEventArgs<GetOrderDetailsResponse> { internal GetOrderDetailsCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void GetPricesCompletedEventHandler(object sender, GetPricesCompletedEventArgs e);
    /// <summary>
    /// Here Result.MarketPrices reuses MarketType, so prices arrive as for-side and against-side
    /// PricesType arrays on each selection.
    /// </summary>
    public class GetPricesCompletedEventArgs : BetdaqCompletedEventArgs<GetPricesResponse> { internal GetPricesCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void ListAccountPostingsCompletedEventHandler(object sender, ListAccountPostingsCompletedEventArgs e);
    /// <summary>
    /// Here Result lists Postings together with the account's Currency, AvailableFunds and Balance.
    /// </summary>
    public class ListAccountPostingsCompletedEventArgs : BetdaqCompletedEventArgs<ListAccountPostingsResponse> { internal ListAccountPostingsCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void ListBlacklistInformationCompletedEventHandler(object sender, ListBlacklistInformationCompletedEventArgs e);
    public class ListBlacklistInformationCompletedEventArgs : BetdaqCompletedEventArgs<ListBlacklistInformationResponse> { internal ListBlacklistInformationCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void ListBootstrapOrdersCompletedEventHandler(object sender, ListBootstrapOrdersCompletedEventArgs e);
    /// <summary>
    /// Here Result gives Orders and a MaximumSequenceNumber, both long-typed like the
    /// SequenceNumber of ListOrdersChangedSinceRequest.
    /// </summary>
    public class ListBootstrapOrdersCompletedEventArgs : BetdaqCompletedEventArgs<ListBootstrapOrdersResponse> { internal ListBootstrapOrdersCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void ListMarketWithdrawalHistoryCompletedEventHandler(object sender, ListMarketWithdrawalHistoryCompletedEventArgs e);
    public class ListMarketWithdrawalHistoryCompletedEventArgs : BetdaqCompletedEventArgs<ListMarketWithdrawalHistoryResponse> { internal ListMarketWithdrawalHistoryCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void ListOrdersChangedSinceCompletedEventHandler(object sender, ListOrdersChangedSinceCompletedEventArgs e);
    /// <summary>
    /// Here Result.Orders is an Order array of the same shape as the bootstrap list.
    /// </summary>
    public class ListOrdersChangedSinceCompletedEventArgs : BetdaqCompletedEventArgs<ListOrdersChangedSinceResponse> { internal ListOrdersChangedSinceCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void ListSelectionsChangedSinceCompletedEventHandler(object sender, ListSelectionsChangedSinceCompletedEventArgs e);
    public class ListSelectionsChangedSinceCompletedEventArgs : BetdaqCompletedEventArgs<ListSelectionsChangedSinceResponse> { internal ListSelectionsChangedSinceCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void ListTopLevelEventsCompletedEventHandler(object sender, ListTopLevelEventsCompletedEventArgs e);
    public class ListTopLevelEventsCompletedEventArgs : BetdaqCompletedEventArgs<ListTopLevelEventsResponse> { internal ListTopLevelEventsCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void PlaceOrdersNoReceiptCompletedEventHandler(object sender, PlaceOrdersNoReceiptCompletedEventArgs e);
    /// <summary>
    /// Here Result.OrderHandles is an array of long handles for the orders sent in
    /// PlaceOrdersNoReceiptRequest.Orders.
    /// </summary>
    public class PlaceOrdersNoReceiptCompletedEventArgs : BetdaqCompletedEventArgs<PlaceOrdersNoReceiptResponse> { internal PlaceOrdersNoReceiptCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void PlaceOrdersWithReceiptCompletedEventHandler(object sender, PlaceOrdersWithReceiptCompletedEventArgs e);
    /// <summary>
    /// Unlike the no-receipt variant, PlaceOrdersWithReceiptResponse adds nothing to BaseResponse,
    /// so no handles come back through this event.
    /// </summary>
    public class PlaceOrdersWithReceiptCompletedEventArgs : BetdaqCompletedEventArgs<PlaceOrdersWithReceiptResponse> { internal PlaceOrdersWithReceiptCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void PulseCompletedEventHandler(object sender, PulseCompletedEventArgs e);
    /// <summary>
    /// The pulse completion carries only the base status and timestamp.
    /// </summary>
    public class PulseCompletedEventArgs : BetdaqCompletedEventArgs<PulseResponse> { internal PulseCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void RegisterHeartbeatCompletedEventHandler(object sender, RegisterHeartbeatCompletedEventArgs e);
    /// <summary>
    /// Registering and changing a heartbeat both complete with status-only results, as does
    /// deregistering above.
    /// </summary>
    public class RegisterHeartbeatCompletedEventArgs : BetdaqCompletedEventArgs<RegisterHeartbeatResponse> { internal RegisterHeartbeatCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void SuspendAllOrdersCompletedEventHandler(object sender, SuspendAllOrdersCompletedEventArgs e);
    public class SuspendAllOrdersCompletedEventArgs : BetdaqCompletedEventArgs<SuspendAllOrdersResponse> { internal SuspendAllOrdersCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void SuspendAllOrdersOnMarketCompletedEventHandler(object sender, SuspendAllOrdersOnMarketCompletedEventArgs e);
    public class SuspendAllOrdersOnMarketCompletedEventArgs : BetdaqCompletedEventArgs<SuspendAllOrdersOnMarketResponse> { internal SuspendAllOrdersOnMarketCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void SuspendFromTradingCompletedEventHandler(object sender, SuspendFromTradingCompletedEventArgs e);
    public class SuspendFromTradingCompletedEventArgs : BetdaqCompletedEventArgs<SuspendFromTradingResponse> { internal SuspendFromTradingCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void SuspendOrdersCompletedEventHandler(object sender, SuspendOrdersCompletedEventArgs e);
    public class SuspendOrdersCompletedEventArgs : BetdaqCompletedEventArgs<SuspendOrdersResponse> { internal SuspendOrdersCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void UnsuspendFromTradingCompletedEventHandler(object sender, UnsuspendFromTradingCompletedEventArgs e);
    public class UnsuspendFromTradingCompletedEventArgs : BetdaqCompletedEventArgs<UnsuspendFromTradingResponse> { internal UnsuspendFromTradingCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void UnsuspendOrdersCompletedEventHandler(object sender, UnsuspendOrdersCompletedEventArgs e);
    public class UnsuspendOrdersCompletedEventArgs : BetdaqCompletedEventArgs<UnsuspendOrdersResponse> { internal UnsuspendOrdersCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }

    public delegate void UpdateOrdersNoReceiptCompletedEventHandler(object sender, UpdateOrdersNoReceiptCompletedEventArgs e);
    /// <summary>
    /// The update completes with a status-only UpdateOrdersNoReceiptResponse; no per-order result
    /// reaches the handler.
    /// </summary>
    public class UpdateOrdersNoReceiptCompletedEventArgs : BetdaqCompletedEventArgs<UpdateOrdersNoReceiptResponse> { internal UpdateOrdersNoReceiptCompletedEventArgs(object[] r, System.Exception e, bool c, object u) : base(r, e, c, u) { } }
}
