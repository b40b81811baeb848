/*
 * Holds one bet on an exchange market, built from either a current order or a cleared order, and
 * converts bets to and from semicolon-separated text lines. "MU" lines written by Output are read
 * back by ParseMU and "B" lines by ParseBet, so the field positions in each pair must stay in
 * step. The selection name and profit are not stored; they are looked up on each read from the
 * shared runner and settled-bet collections on Form1. The current-order constructor, the parsers
 * and ConvertExchange log exceptions through the shared helper instead of throwing, so callers can
 * get partly filled objects, empty objects or null.
 */
using System;
using System.Windows.Forms;
using Api_ng_sample_code.TO;
using System.Collections.Concurrent;


namespace LanneNex
{
    public class MatchedBet
    {
        public int MarketId { get; set; }
        public int SelectionId { get; set; }
        public string Exchange { get; set; }
        /// <summary>
        /// Looks the name up in the nested runner map, keyed by market and then by selection. An
        /// unknown market or selection, or any exception, gives an empty string rather than null.
        /// </summary>
        public string SelectionName
        {
            get
            {
                try
                {
                    if (CSharpAPI5.Form1.AllRunners.ContainsKey(this.MarketId) && CSharpAPI5.Form1.AllRunners[this.MarketId].ContainsKey(this.SelectionId))
                    {
                        return CSharpAPI5.Form1.AllRunners[this.MarketId][this.SelectionId];
                    }
                    return "";
                }
                catch (Exception ex) { CSharpAPI5.Utils.Utilities.Exc(ex);}
                return "";
            }
        }
        public string BetId { get; set; }
        public long TransactionId { get; set; }
        public Side Type { get; set; }
        public BetStatus Status { get; set; }
        public double Size { get; set; }
        public double Price { get; set; }
        public DateTime PlacedDate { get; set; }
        /// <summary>
        /// Recomputed on every read from PlacedDate with a zero offset.
        /// </summary>
        public DateTime LocalPlacedDate
        {
            get
            {
                return CSharpAPI5.Utils.Utilities.GetLocalTime(this.PlacedDate, TimeSpan.FromTicks(0));
            }   
        }
        public DateTime SettledDate { get; set; }
        public DateTime LocalSettledDate
        {
            // An unset SettledDate (DateTime.MinValue) is passed through unconverted, so MinValue
            // still means there is no settled date.
            get { return this.SettledDate == DateTime.MinValue ? DateTime.MinValue : CSharpAPI5.Utils.Utilities.GetLocalTime(this.SettledDate, TimeSpan.FromTicks(0)); }
        }
        public Api_ng_sample_code.TO.PersistenceType Persistence { get; set; }
        /// <summary>
        /// Profit comes from the settled bet with the same BetId, searched again on every read. It
        /// is null when no settled bet has this id or when the lookup throws.
        /// </summary>
        public double? Pl
        {
            get
            {
                try
                {
                    var bet = CSharpAPI5.Form1.SettledBets.Find(p => p.BetId == this.BetId);
                    if (bet != null) return bet.Profit;
                }
                catch (Exception e) { CSharpAPI5.Utils.Utilities.Exc(e); }
                return null;
            }
        }

        public MatchedBet(Api_ng_sample_code.TO.CurrentOrderSummary mu, string exchange)
        {
            try
            {
                // The market id loses its "1." or "2." prefix before conversion, e.g. "1.12345"
                // becomes 12345. A failure here is logged and all remaining fields stay at their
                // defaults.
                this.MarketId = Convert.ToInt32(mu.MarketId.Replace("1.", "").Replace("2.", ""));
                this.SelectionId = (int)mu.SelectionId;
                this.BetId = mu.BetId;
                this.Type = mu.Side;
                // Only EXECUTABLE orders count as unmatched; every other order status is recorded
                // as MATCHED.
                if (mu.Status == OrderStatus.EXECUTABLE)
                    this.Status = BetStatus.UNMATCHED;
                else
                    this.Status = BetStatus.MATCHED;
                // Size and price both come from PriceSize. If it is null, the exception is logged
                // and Size, Price, Exchange, PlacedDate and Persistence keep their defaults.
                this.Size = mu.PriceSize.Size;
                this.Price = mu.PriceSize.Price;
                this.Exchange = exchange;
                this.PlacedDate = mu.PlacedDate;
                Persistence = mu.PersistenceType;
            }
            catch (Exception e) { CSharpAPI5.Utils.Utilities.Exc(e); }
        }
        /// <summary>
        /// Used by ParseMU and by the cleared-order constructor, which fill the fields themselves.
        /// </summary>
        private MatchedBet() { }

        /// <summary>
        /// Writes a "MU" line with the lowercased exchange, the market id with its prefix, and an
        /// empty transaction-id slot. Size and price use two decimals in the GB culture, e.g. 2.5
        /// becomes "2.50", and the placed date is written as ticks.
        /// </summary>
        internal static string Output(Api_ng_sample_code.TO.CurrentOrderSummary mu, string exchange)
        {
            return
                string.Format("MU;{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}", 
                exchange.ToLower(), 
                mu.MarketId, 
                mu.SelectionId, 
                mu.BetId, 
                "",  
                mu.Side.ToString(),
                (mu.Status == OrderStatus.EXECUTABLE ? BetStatus.UNMATCHED : BetStatus.MATCHED).ToString(),
                mu.PriceSize.Size.ToString("0.00",CSharpAPI5.Form1.culture_GB),
                mu.PriceSize.Price.ToString("0.00",CSharpAPI5.Form1.culture_GB), 
                mu.PlacedDate.Ticks,
                mu.PersistenceType.ToString());
        }
        /// <summary>
        /// Writes a "B" line in the field order ParseBet reads back. Amounts use two decimals in
        /// the GB culture, and both dates are written as ticks.
        /// </summary>
        internal static string Output(Api_ng_sample_code.TO.ClearedOrderSummary bet)
        {
            return string.Format("B;{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}",bet.MarketId,bet.SelectionId,bet.BetId,bet.OrderType.ToString(),bet.Side.ToString(),bet.SizeSettled.ToString("0.00",CSharpAPI5.Form1.culture_GB),bet.PriceMatched.ToString("0.00",CSharpAPI5.Form1.culture_GB), bet.Profit.ToString("0.00",CSharpAPI5.Form1.culture_GB), bet.PlacedDate.Ticks, bet.PersistenceType.ToString(),bet.SettledDate.Ticks);
        }
        /// <summary>
        /// Writes a "MU" line from a stored bet, with its transaction id and the exchange exactly
        /// as given. The settled date's ticks are added as a twelfth field after persistence.
        /// </summary>
        internal static string Output(MatchedBet mu, string exchange)
        {
            return
                string.Format("MU;{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11}",
                exchange.ToString(),
                mu.MarketId,
                mu.SelectionId,
                mu.BetId,
                mu.TransactionId,
                mu.Type,
                mu.Status,
                mu.Size.ToString("0.00",CSharpAPI5.Form1.culture_GB),
                mu.Price.ToString("0.00",CSharpAPI5.Form1.culture_GB),
                mu.PlacedDate.Ticks,
                mu.Persistence,
                mu.SettledDate.Ticks);
        }


        /// <summary>
        /// Expects the tokens of a "MU" line split on semicolons and reads positions 1 to 11. A
        /// first token other than "MU" returns an empty bet. A missing token, or a number, date or
        /// enum name that does not parse, is logged and returns null.
        /// </summary>
        internal static MatchedBet ParseMU(string[] tokens) 
        {
            try
            {
                MatchedBet item = new MatchedBet();
                if (tokens[0] == "MU")
                {
                    item.Exchange = tokens[1];
                    // A current order's line keeps the market's "1." or "2." prefix, stripped as
                    // in the constructors.
                    item.MarketId = int.Parse(tokens[2].Replace("1.", "").Replace("2.", ""));
                    item.SelectionId = int.Parse(tokens[3]);
                    item.BetId = tokens[4];
                    // An empty slot, as written by the current-order Output, leaves TransactionId
                    // at 0.
                    if (tokens[5] != "") item.TransactionId = long.Parse(tokens[5]);
                    // Enum names are matched ignoring case.
                    item.Type = (Side)Enum.Parse(typeof(Side), tokens[6], true);
                    item.Status = (BetStatus)Enum.Parse(typeof(BetStatus), tokens[7], true);
                    item.Size = double.Parse(tokens[8],CSharpAPI5.Form1.culture_GB);
                    item.Price = double.Parse(tokens[9],CSharpAPI5.Form1.culture_GB);
                    // Dates are rebuilt from ticks, so their DateTime Kind comes back as
                    // Unspecified.
                    item.PlacedDate = new DateTime(long.Parse(tokens[10]));
                    item.Persistence = (Api_ng_sample_code.TO.PersistenceType)Enum.Parse(typeof(Api_ng_sample_code.TO.PersistenceType),tokens[11], true);
                }
                return item;
            }
            catch (Exception ex) { CSharpAPI5.Utils.Utilities.Exc(ex); }
            return null;
   
        }
        
        /// <summary>
        /// TransactionId is fixed at 0, and the status is copied as given rather than derived from
        /// an order status. Unlike the current-order constructor, nothing here catches exceptions,
        /// so a market id that does not convert throws to the caller.
        /// </summary>
        public MatchedBet(ClearedOrderSummary b, string excange) : this()
        {
            this.Exchange = excange;
           this.MarketId = Convert.ToInt32(b.MarketId.Replace("1.", "").Replace("2.", ""));
           this.SelectionId = (int)b.SelectionId;
           this.BetId = b.BetId;
            this.TransactionId = 0;
           this.Type = b.Side;
           this.Status = b.BetStatus;
           this.Size = b.SizeSettled;
           this.Price = b.PriceMatched;
           this.PlacedDate = b.PlacedDate;
            this.Persistence = b.PersistenceType;
            this.SettledDate = b.SettledDate;
        }

        /// <summary>
        /// Field positions follow the "B" line from Output. The order-type field is skipped; a
        /// line that fails to parse is logged and null is returned.
        /// </summary>
        internal static ClearedOrderSummary ParseBet(string[] tokens)
        {
            try
            {
                var bet = new ClearedOrderSummary();
                // A first token other than "B" returns an empty summary rather than null.
                if (tokens[0] == "B")
                {
                    // The market id is kept as text with its prefix, unlike in the constructors.
                    bet.MarketId = tokens[1];
                    bet.SelectionId = int.Parse(tokens[2]);
                    bet.BetId = tokens[3];
                    bet.Side = (Side)Enum.Parse(typeof(Side), tokens[5], true);
                    bet.SizeSettled = double.Parse(tokens[6], CSharpAPI5.Form1.culture_GB);
                    bet.PriceMatched = double.Parse(tokens[7], CSharpAPI5.Form1.culture_GB);
                    bet.Profit = double.Parse(tokens[8], CSharpAPI5.Form1.culture_GB);
                    bet.PlacedDate = new DateTime(long.Parse(tokens[9]));
                    bet.PersistenceType = (Api_ng_sample_code.TO.PersistenceType)Enum.Parse(typeof(Api_ng_sample_code.TO.PersistenceType), tokens[10], true);
                    bet.SettledDate = new DateTime(long.Parse(tokens[11]));
                }
                return bet;
            }
            catch (Exception ex) { CSharpAPI5.Utils.Utilities.Exc(ex); }
            return null;

        }

        
        /// <summary>
        /// Each enum is converted by its name, so a value whose name does not exist in the target
        /// enum throws. Fields copied before the failure are kept, and the partly filled bet is
        /// still returned.
        /// </summary>
        /// <summary>
        /// Takes the settled values of the cleared order; true when any of them differs.
        /// </summary>
        public bool CheckForChanges(ClearedOrderSummary b)
        {
            // The comparison must run before the assignments below. Doubles and dates are compared
            // exactly, so any difference at all in size or price counts as a change.
            bool changed = Status != b.BetStatus || Size != b.SizeSettled || Price != b.PriceMatched || SettledDate != b.SettledDate;
            Status = b.BetStatus;
            Size = b.SizeSettled;
            Price = b.PriceMatched;
            SettledDate = b.SettledDate;
            return changed;
        }

        /// <summary>
        /// Builds a UK bet from an AU bet field by field: plain fields are assigned directly, and
        /// each enum is converted through its name.
        /// </summary>
        internal static LanneNex.betfair.UK.exchange.Bet ConvertExchange(LanneNex.betfair.AU.exchange.Bet bet)
        {

             LanneNex.betfair.UK.exchange.Bet tempBet = new LanneNex.betfair.UK.exchange.Bet();
             try
             {
                 tempBet.asianLineId = bet.asianLineId;
                 tempBet.avgPrice = bet.avgPrice;
                 // Enum.Parse is called here without ignoreCase, so the names must match in case
                 // as well.
                 tempBet.betCategoryType = (LanneNex.betfair.UK.exchange.BetCategoryTypeEnum)(Enum.Parse(typeof(LanneNex.betfair.UK.exchange.BetCategoryTypeEnum), bet.betCategoryType.ToString()));
                 tempBet.betId = bet.betId;
                 tempBet.betPersistenceType = (LanneNex.betfair.UK.exchange.BetPersistenceTypeEnum)(Enum.Parse(typeof(LanneNex.betfair.UK.exchange.BetPersistenceTypeEnum), bet.betPersistenceType.ToString()));
                 tempBet.betStatus = (LanneNex.betfair.UK.exchange.BetStatusEnum)(Enum.Parse(typeof(LanneNex.betfair.UK.exchange.BetStatusEnum), bet.betStatus.ToString()));
                 tempBet.betType = (LanneNex.betfair.UK.exchange.BetTypeEnum)(Enum.Parse(typeof(LanneNex.betfair.UK.exchange.BetTypeEnum), bet.betType.ToString()));
                 tempBet.bspLiability = bet.bspLiability;
                 tempBet.cancelledDate = bet.cancelledDate;
                 tempBet.fullMarketName = bet.fullMarketName;
                 tempBet.handicap = bet.handicap;
                 tempBet.lapsedDate = bet.lapsedDate;
                 tempBet.marketId = bet.marketId;
                 tempBet.marketName = bet.marketName;
                 tempBet.marketType = (LanneNex.betfair.UK.exchange.MarketTypeEnum)(Enum.Parse(typeof(LanneNex.betfair.UK.exchange.MarketTypeEnum), bet.marketType.ToString()));
                 tempBet.marketTypeVariant = (LanneNex.betfair.UK.exchange.MarketTypeVariantEnum)(Enum.Parse(typeof(LanneNex.betfair.UK.exchange.MarketTypeVariantEnum), bet.marketTypeVariant.ToString()));
                 tempBet.matchedDate = bet.matchedDate;
                 tempBet.matchedSize = bet.matchedSize;
                 tempBet.placedDate = bet.placedDate;
                 tempBet.price = bet.price;
                 tempBet.profitAndLoss = bet.profitAndLoss;
                 tempBet.remainingSize = bet.remainingSize;
                 tempBet.requestedSize = bet.requestedSize;
                 tempBet.selectionId = bet.selectionId;
                 tempBet.selectionName = bet.selectionName;
                 tempBet.settledDate = bet.settledDate;
                 tempBet.voidedDate = bet.voidedDate;
             }
             catch (Exception e) { CSharpAPI5.Utils.Utilities.Exc(e); }

            return tempBet;
        
        }
    }
}
