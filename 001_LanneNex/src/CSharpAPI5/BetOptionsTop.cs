/*
 * Holds the timing setting for placing bets, with the same change-notifying property pattern as
 * the other option classes, plus the one-member PRICE_TYPES enum.
 */
namespace CSharpAPI5
{
	using LanneNex;
	using LanneNex.Stake_Plans;
   using Newtonsoft.Json;
    using System.ComponentModel;
	// Where the bot takes its prices from ("Get Prices From"); B is the betting exchange.
	public enum PRICE_TYPES { B }

	public class BetOptionsTop : PropertiesClass, IProperty ,INotifyPropertyChanged  
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) 
				handler(this, eventArgs);
		}

		/// <summary>
		/// The only default set here; 60 replaces the int default 0, and the setter accepts any
		/// int, including negatives.
		/// </summary>
		public BetOptionsTop()
		{
			SECONDS_BEFORE_PLACE_BET                       	= 60         ;
		}
									
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _SECONDS_BEFORE_PLACE_BET;
		[Category("Time to Bet")][Prop(EditorType=EditorTypeEnum.Integer)]
		[DisplayName("Secs Before Race Start")]
		[PropertyOrder(5)]
		public int SECONDS_BEFORE_PLACE_BET
		{
			get 
			{
				return this._SECONDS_BEFORE_PLACE_BET;
			}
			set
			{
				if ((this._SECONDS_BEFORE_PLACE_BET != value))
				{
					this._SECONDS_BEFORE_PLACE_BET = value;
					this.OnPropertyChanged(mo.SECONDS_BEFORE_PLACE_BET);
				}
			}
		}		

	}
}
