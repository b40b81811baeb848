/*
 * Configures a grid of Strategy items that is not filtered by bet type. It reads options from the
 * StrategyOpt member, edits the Strategy member, and hides root categories in its property grid.
 */
using CSharpAPI5;
using System.Windows.Forms;
using System.Xml.Serialization;
using CSharpAPI5.Utils;
using Api_ng_sample_code.TO;
using DevExpress.XtraEditors;
using LanneNex.Stake_Plans;


namespace LanneNex
{
    public class StrategiesGrid : SGrid<Strategy>
    {
        public StrategiesGrid()
            : base()
        {
            FilterByBetType = false;
            OptionsListMember = "StrategyOpt";
            EditValueMember = "Strategy";
            
            ((DevExpress.XtraVerticalGrid.VGridOptionsView)this.PropertyGridControl.OptionsView).ShowRootCategories = false;
        }


        
    }
    
}
