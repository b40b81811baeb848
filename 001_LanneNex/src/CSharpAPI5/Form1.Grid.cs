using System;
using System.Linq;
using LanneNex;

namespace CSharpAPI5
{
    public partial class Form1
    {
        /// <summary>
        /// Over a market's row the tip lists why its selections were not bet.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != mainGrid) return;
            var hit = mainGridView.CalcHitInfo(e.ControlMousePosition);
            var market = hit.InRow ? mainGridView.GetRow(hit.RowHandle) as BFMarket : null;
            if (market == null || !highlight_bet.ContainsKey(market.MarketId)) return;
            var lines = highlight_bet[market.MarketId].SelectMany(s => s.Value.Select(r =>
                (AllRunners.ContainsKey(market.MarketId) && AllRunners[market.MarketId].ContainsKey(s.Key) ? AllRunners[market.MarketId][s.Key] + ": " : "")
                + (reason_text.ContainsKey(r.Type) ? reason_text[r.Type] : r.Type.ToString()))).Distinct().ToList();
            if (lines.Count > 0) e.Info = new DevExpress.Utils.ToolTipControlInfo(market.MarketId, string.Join("\n", lines));
        }

        private void selectionsGrid_SizeChanged(object sender, EventArgs e)
        {
            selectionsGridView.BestFitColumns();
        }

        /// <summary>
        /// Odds typed into the selections grid are moved to the nearest price the exchange takes.
        /// </summary>
        private void OddsRepositoryItemSpinEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            decimal odds;
            if (e.NewValue != null && decimal.TryParse(e.NewValue.ToString(), out odds) && odds >= 1.01m)
                e.NewValue = BetfairPriceIncrements.RoundtoNearestTick(odds);
        }

        /// <summary>
        /// The exchange no longer answers for the market, so the winners seen while it traded
        /// decide its result.
        /// </summary>
        private void DecideAboutQuickWinner(int marketId)
        {
            if (rowsmapHandle.ContainsKey(marketId))
                CheckQuickWinners(marketId, rowsmapHandle[marketId], true);
        }
    }
}
