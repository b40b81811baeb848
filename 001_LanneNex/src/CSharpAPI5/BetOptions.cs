/*
 * Holds the bot's betting settings as properties that report their own changes. Each property
 * keeps a private backing field that is hidden from the debugger. Its setter stores a new value
 * and raises PropertyChanged only when the value actually differs, so binding two-way or assigning
 * repeatedly does not cause repeated events. The ComponentModel attributes (Category, DisplayName,
 * Browsable) decide how a property-grid style editor groups, labels or hides each setting. The
 * constructor seeds the starting values, and VIRTUAL_WALLET is computed from VIRTUAL_WALLET_UK
 * rather than stored.
 */
namespace CSharpAPI5
{
   using LanneNex;
   using System;
   using LanneNex.Stake_Plans;
   using System.ComponentModel;
   using Newtonsoft.Json;
   
	public class BetOptions : PropertiesClass , IProperty ,INotifyPropertyChanged
	{
		/// <summary>
		/// Each effective change raises one event; while nobody has subscribed the delegate is null
		/// and nothing is raised.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The delegate is copied into a local before the null check, so a subscriber removed on
		/// another thread between the check and the call cannot leave a null to invoke.
		/// </summary>
		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) 
				handler(this, eventArgs);
		}

		/// <summary>
		/// Fields not set here keep their type defaults: false for the other bools and 0 for
		/// DRIFTED_TICKS and VIRTUAL_WALLET_UK, so VIRTUAL_WALLET starts false.
		/// </summary>
		public BetOptions()
		{
			// These go through the setters, so the only-on-change rule applies: a value equal to
			// the field's default is not stored again and raises nothing.
			SIMULATION_MODE                 	    = true;	   
			BET_TYPE                               	= Api_ng_sample_code.TO.Side.BACK;
			// PRICE_TYPES has only B, which is also its default value 0, so this finds no change
			// and raises no event.
			PRICES_TYPE                           	= PRICE_TYPES.B;
			SOURCE0_RESULTS                        	=  true;
			SOURCE3_RESULTS                        	=  true;
			UNSETTLED                              	=  1;
			SHOW_ALERT_WINDOW                      	= true;
			QUICKWINNER_FROM_RESULTS               	= true;
			OPTIMIZATION_MODE                      	= true;
			// The field is already false, so this changes nothing and raises nothing; it only
			// states the starting value.
			BAD_CONNECTION 							= false;
		}
									
		/// <summary>
		/// DebuggerBrowsable Never hides each backing field from debugger windows, so only the
		/// property shows there.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _KEEP_BOT_WALLET;
		/// <summary>
		/// Browsable(false) keeps this out of a property grid even though it has a category,
		/// display name and order; code can still read and set it.
		/// </summary>
		[Category("Advanced Settings")]
		[Prop]
		[PropertyOrder(46)]
		[DisplayName("Keep Bot Wallet Amount")]
		[Browsable(false)]
		public bool KEEP_BOT_WALLET
		{
			get 
			{
				return this._KEEP_BOT_WALLET;
			}
			set
			{
				// Assigning the current value is a no-op with no store and no event; every setter
				// below repeats this guard.
				if ((this._KEEP_BOT_WALLET != value))
				{
					this._KEEP_BOT_WALLET = value;
					// Raised after the store, so a handler that reads KEEP_BOT_WALLET already sees
					// the new value.
					this.OnPropertyChanged(mo.KEEP_BOT_WALLET);
				}
			}
		}
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private double _KEPT_BOT_WALLET;
		[Prop]
		[Browsable(false)]
		public double KEPT_BOT_WALLET
		{
			get 
			{
				return this._KEPT_BOT_WALLET;
			}
			set
			{
				// The double is compared exactly: 10.0 then 10.0 raises once, 10.0 then 10.000001
				// raises again, and NaN never equals itself, so assigning NaN raises every time.
				if ((this._KEPT_BOT_WALLET != value))
				{
					this._KEPT_BOT_WALLET = value;
					this.OnPropertyChanged(mo.KEPT_BOT_WALLET);
				}
			}
		}
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _UNSETTLED;
		/// <summary>
		/// Starts at 1 from the constructor; the setter does no range check, so a negative value
		/// set in code is stored even though the editor type is IntegerPositive.
		/// </summary>
		[Prop(EditorType=EditorTypeEnum.IntegerPositive,NeedsFullScan=true)]
		[DisplayName("Unsettled Bets Allowed")]
		[PropertyOrder(10)]
		[Category("Advanced Settings")]
		public int UNSETTLED
		{
			get 
			{
				return this._UNSETTLED;
			}
			set
			{
				if ((this._UNSETTLED != value))
				{
					this._UNSETTLED = value;
					this.OnPropertyChanged(mo.UNSETTLED);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _DRIFTED_TICKS;
		/// <summary>
		/// A plain Integer editor type, unlike UNSETTLED, and 0 by default because the constructor
		/// leaves it alone.
		/// </summary>
		[DisplayName("Adjust Bet Ticks")]
		[Category("Advanced Settings")]
		[Prop(EditorType=EditorTypeEnum.Integer)]
		[PropertyOrder(15)]
		public int DRIFTED_TICKS
		{
			get 
			{
				return this._DRIFTED_TICKS;
			}
			set
			{
				if ((this._DRIFTED_TICKS != value))
				{
					this._DRIFTED_TICKS = value;
					this.OnPropertyChanged(mo.DRIFTED_TICKS);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _DONT_BET_ON_RESERVES;
		[DisplayName("Don't Bet On Reserves")]
		[Prop]
		[PropertyOrder(20)]
		[Category("Advanced Settings")]
		public bool DONT_BET_ON_RESERVES
		{
			get 
			{
				return this._DONT_BET_ON_RESERVES;
			}
			set
			{
				if ((this._DONT_BET_ON_RESERVES != value))
				{
					this._DONT_BET_ON_RESERVES = value;
					this.OnPropertyChanged(mo.DONT_BET_ON_RESERVES);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private PRICE_TYPES _PRICES_TYPE;
		[PropertyOrder(25)]
		[DisplayName("Get Prices From")]
		[Prop]
		[Category("Advanced Settings")]
		public PRICE_TYPES PRICES_TYPE
		{
			get 
			{
				return this._PRICES_TYPE;
			}
			set
			{
				if ((this._PRICES_TYPE != value))
				{
					this._PRICES_TYPE = value;
					this.OnPropertyChanged(mo.PRICES_TYPE);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _KEEP_BETS_INPLAY;
		/// <summary>
		/// In Advanced Settings this property, USE_QUICK_RESULTS, SIMULATION_MODE, BSP and
		/// OPTIMIZATION_MODE carry no [Prop] attribute, unlike the rest of the category.
		/// </summary>
		[DisplayName("Keep Unmatched Bets InPlay")]
		[PropertyOrder(30)]
		[Category("Advanced Settings")]
		public bool KEEP_BETS_INPLAY
		{
			get 
			{
				return this._KEEP_BETS_INPLAY;
			}
			set
			{
				if ((this._KEEP_BETS_INPLAY != value))
				{
					this._KEEP_BETS_INPLAY = value;
					this.OnPropertyChanged(mo.KEEP_BETS_INPLAY);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _INCLUDE_COMMISSION;
		/// <summary>
		/// NeedsFullScan is set here and on UNSETTLED and VIRTUAL_WALLET_UK.
		/// </summary>
		[Prop(NeedsFullScan=true)]
		[PropertyOrder(35)]
		[DisplayName("Include commission")]
		[Category("Advanced Settings")]
		public bool INCLUDE_COMMISSION
		{
			get 
			{
				return this._INCLUDE_COMMISSION;
			}
			set
			{
				if ((this._INCLUDE_COMMISSION != value))
				{
					this._INCLUDE_COMMISSION = value;
					this.OnPropertyChanged(mo.INCLUDE_COMMISSION);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _USE_QUICK_RESULTS;
		[PropertyOrder(40)]
		[Category("Advanced Settings")]
		[DisplayName("Use Profit/Loss From Results")]
		public bool USE_QUICK_RESULTS
		{
			get 
			{
				return this._USE_QUICK_RESULTS;
			}
			set
			{
				if ((this._USE_QUICK_RESULTS != value))
				{
					this._USE_QUICK_RESULTS = value;
					this.OnPropertyChanged(mo.USE_QUICK_RESULTS);
				}
			}
		}
		
				
		// The virtual wallet is on while it has an amount (zero shows "None"); VIRTUAL_WALLET_UK
		// announces it.
		[Browsable(false)]
		public bool VIRTUAL_WALLET
		{
			// Computed with no backing field: 25.0 gives true, while 0 and a negative amount such
			// as -5 give false. It has no setter, so it changes only through VIRTUAL_WALLET_UK.
			get { return this._VIRTUAL_WALLET_UK > 0; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private double _VIRTUAL_WALLET_UK;
		[Category("Advanced Settings")]
		[Prop(EditorType=EditorTypeEnum.Money,NeedsFullScan=true, CustomTextForZero="None")]
		[PropertyOrder(45)]
		[DisplayName("Virtual Wallet Amount")]
		public double VIRTUAL_WALLET_UK
		{
			get 
			{
				return this._VIRTUAL_WALLET_UK;
			}
			set
			{
				if ((this._VIRTUAL_WALLET_UK != value))
				{
					this._VIRTUAL_WALLET_UK = value;
					// Both events are raised because VIRTUAL_WALLET has no setter to raise its
					// own. The field is stored first so a handler sees the new state; going from 0
					// to 25 flips it from false to true, and going from 25 to 40 still raises it
					// although it stays true.
					this.OnPropertyChanged(mo.VIRTUAL_WALLET);
					this.OnPropertyChanged(mo.VIRTUAL_WALLET_UK);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _SIMULATION_MODE;
		/// <summary>
		/// Starts true from the constructor and is hidden from the grid; PropertyOrder 1 is shared
		/// with BET_TYPE and BSP.
		/// </summary>
		[Category("Advanced Settings")]
		[PropertyOrder(1)]
		[DisplayName("Simulation mode")]
		[Browsable(false)]
		public bool SIMULATION_MODE
		{
			get 
			{
				return this._SIMULATION_MODE;
			}
			set
			{
				if ((this._SIMULATION_MODE != value))
				{
					this._SIMULATION_MODE = value;
					this.OnPropertyChanged(mo.SIMULATION_MODE);
				}
			}
		}
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Api_ng_sample_code.TO.Side _BET_TYPE;
		/// <summary>
		/// Starts as BACK; it is hidden from the grid even though it carries [Prop] and a display
		/// name.
		/// </summary>
		[Browsable(false)]
		[Category("Advanced Settings")]
		[PropertyOrder(1)]
		[DisplayName("Type of bet")]
		[Prop]
		public Api_ng_sample_code.TO.Side BET_TYPE
		{
			get 
			{
				return this._BET_TYPE;
			}
			set
			{
				if ((this._BET_TYPE != value))
				{
					this._BET_TYPE = value;
					this.OnPropertyChanged(mo.BET_TYPE);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _QUICKWINNER_FROM_RESULTS;
		/// <summary>
		/// Starts true from the constructor; it has no category or display name, only
		/// Browsable(false).
		/// </summary>
		[Browsable(false)]
		public bool QUICKWINNER_FROM_RESULTS
		{
			get 
			{
				return this._QUICKWINNER_FROM_RESULTS;
			}
			set
			{
				if ((this._QUICKWINNER_FROM_RESULTS != value))
				{
					this._QUICKWINNER_FROM_RESULTS = value;
					this.OnPropertyChanged(mo.QUICKWINNER_FROM_RESULTS);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _BAD_CONNECTION;
		[Browsable(false)]
		public bool BAD_CONNECTION
		{
			get 
			{
				return this._BAD_CONNECTION;
			}
			set
			{
				if ((this._BAD_CONNECTION != value))
				{
					this._BAD_CONNECTION = value;
					this.OnPropertyChanged(mo.BAD_CONNECTION);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _BSP;
		/// <summary>
		/// The only one of the three order-1 properties left visible in the grid; it is false by
		/// default.
		/// </summary>
		[Category("Advanced Settings")]
		[PropertyOrder(1)]
		[DisplayName("Bet on starting price")]
		public bool BSP
		{
			get 
			{
				return this._BSP;
			}
			set
			{
				if ((this._BSP != value))
				{
					this._BSP = value;
					this.OnPropertyChanged(mo.BSP);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _SHOW_ALERT_WINDOW;
		/// <summary>
		/// Starts true from the constructor, and the display name has no effect while Browsable is
		/// false.
		/// </summary>
		[DisplayName("Enable alert window")]
		[Browsable(false)]
		public bool SHOW_ALERT_WINDOW
		{
			get 
			{
				return this._SHOW_ALERT_WINDOW;
			}
			set
			{
				if ((this._SHOW_ALERT_WINDOW != value))
				{
					this._SHOW_ALERT_WINDOW = value;
					this.OnPropertyChanged(mo.SHOW_ALERT_WINDOW);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _MINIMIZE_TRAY;
		/// <summary>
		/// The constructor does not set this, so it stays false until assigned.
		/// </summary>
		[DisplayName("Minimize to tray")]
		[Browsable(false)]
		public bool MINIMIZE_TRAY
		{
			get 
			{
				return this._MINIMIZE_TRAY;
			}
			set
			{
				if ((this._MINIMIZE_TRAY != value))
				{
					this._MINIMIZE_TRAY = value;
					this.OnPropertyChanged(mo.MINIMIZE_TRAY);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _OPTIMIZATION_MODE;
		/// <summary>
		/// The highest PropertyOrder in the class, and true by default.
		/// </summary>
		[Category("Advanced Settings")]
		[PropertyOrder(100)]
		[DisplayName("Optimization mode")]
		public bool OPTIMIZATION_MODE
		{
			get 
			{
				return this._OPTIMIZATION_MODE;
			}
			set
			{
				if ((this._OPTIMIZATION_MODE != value))
				{
					this._OPTIMIZATION_MODE = value;
					this.OnPropertyChanged(mo.OPTIMIZATION_MODE);
				}
			}
		}
		
				
		/// <summary>
		/// Four hidden SOURCEn_RESULTS flags follow; the constructor turns on 0 and 3 and leaves 1
		/// and 2 false.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _SOURCE0_RESULTS;
		[Browsable(false)]
		public bool SOURCE0_RESULTS
		{
			get 
			{
				return this._SOURCE0_RESULTS;
			}
			set
			{
				if ((this._SOURCE0_RESULTS != value))
				{
					this._SOURCE0_RESULTS = value;
					this.OnPropertyChanged(mo.SOURCE0_RESULTS);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _SOURCE1_RESULTS;
		[Browsable(false)]
		public bool SOURCE1_RESULTS
		{
			get 
			{
				return this._SOURCE1_RESULTS;
			}
			set
			{
				if ((this._SOURCE1_RESULTS != value))
				{
					this._SOURCE1_RESULTS = value;
					this.OnPropertyChanged(mo.SOURCE1_RESULTS);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _SOURCE2_RESULTS;
		[Browsable(false)]
		public bool SOURCE2_RESULTS
		{
			get 
			{
				return this._SOURCE2_RESULTS;
			}
			set
			{
				if ((this._SOURCE2_RESULTS != value))
				{
					this._SOURCE2_RESULTS = value;
					this.OnPropertyChanged(mo.SOURCE2_RESULTS);
				}
			}
		}
		
				
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _SOURCE3_RESULTS;
		[Browsable(false)]
		public bool SOURCE3_RESULTS
		{
			get 
			{
				return this._SOURCE3_RESULTS;
			}
			set
			{
				if ((this._SOURCE3_RESULTS != value))
				{
					this._SOURCE3_RESULTS = value;
					this.OnPropertyChanged(mo.SOURCE3_RESULTS);
				}
			}
		}
		

		
	}
}
