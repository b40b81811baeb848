/*
 * Holds scheduling settings: when and whether to reload, and what to do after profit, loss,
 * winners, losers or the last race. Each value is a hidden backing field with a property whose
 * setter stores a new value and raises PropertyChanged only when it differs. There is no
 * constructor, so a new instance starts with type defaults throughout, and nothing here links one
 * setting to another.
 */
namespace CSharpAPI5
{
	using LanneNex;
   using Newtonsoft.Json;
   using System;
    using System.ComponentModel;
	public class ScheduleOptions : PropertiesClass, IProperty ,INotifyPropertyChanged  
	{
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
		/// With no constructor, every field starts at its type default: DateTime.MinValue, false,
		/// Close_Application or 0.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.DateTime _RELOADATTIME;
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _SCHEDULE_RELOAD;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _SCHEDULE_RELOAD_AT_PROFIT;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _SCHEDULE_RELOAD_AT_LOSS;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _AUTOSELECTALL_RELOAD;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _START_BOT_AFTER_RELOAD;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _CHECK_AFTER_PROFIT;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _CHECK_AFTER_LOSS;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _CHECK_AFTER_LOSERS;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _CHECK_AFTER_WINNERS;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _CHECK_AFTER_LAST;
		
		/// <summary>
		/// These five ACTION_AFTER_ fields pair by suffix with the five CHECK_AFTER_ flags above;
		/// this class stores each one independently.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private ApplicationActions _ACTION_AFTER_PROFIT;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private ApplicationActions _ACTION_AFTER_LOSS;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private ApplicationActions _ACTION_AFTER_LAST;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private ApplicationActions _ACTION_AFTER_WINNERS;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private ApplicationActions _ACTION_AFTER_LOSERS;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _NUMERIC_MINUTES_AFTER_LAST;
	
		/// <summary>
		/// Close_Application is 0 and Shutdown_Computer is 1. Because it comes first,
		/// Close_Application is what every unassigned ACTION_AFTER_ property holds.
		/// </summary>
		public enum ApplicationActions
		{
			Close_Application,
			Shutdown_Computer,
		}
		/// <summary>
		/// Unlike the other option classes, these properties carry no ComponentModel attributes, so
		/// a property grid would list them under their raw names in its default category.
		/// </summary>
		public System.DateTime RELOADATTIME
		{
			get 
			{
				return this._RELOADATTIME;
			}
			set
			{
				// The static DateTime.Equals compares ticks and ignores Kind, so assigning the
				// same instant with a different Kind counts as no change; the old Kind is kept and
				// no event fires.
				if ((System.DateTime.Equals(this._RELOADATTIME, value) != true))
				{
					this._RELOADATTIME = value;
					this.OnPropertyChanged(mo.RELOADATTIME);
				}
			}
		}
		/// <summary>
		/// SCHEDULE_RELOAD, SCHEDULE_RELOAD_AT_PROFIT and SCHEDULE_RELOAD_AT_LOSS are separate
		/// bools; nothing here stops more than one from being true.
		/// </summary>
		public bool SCHEDULE_RELOAD
		{
			get
			{
				return this._SCHEDULE_RELOAD;
			}
			set
			{
				if ((this._SCHEDULE_RELOAD != value))
				{
					this._SCHEDULE_RELOAD = value;
					this.OnPropertyChanged(mo.SCHEDULE_RELOAD);
				}
			}
		}
		
		public bool SCHEDULE_RELOAD_AT_PROFIT
		{
			get
			{
				return this._SCHEDULE_RELOAD_AT_PROFIT;
			}
			set
			{
				if ((this._SCHEDULE_RELOAD_AT_PROFIT != value))
				{
					this._SCHEDULE_RELOAD_AT_PROFIT = value;
					this.OnPropertyChanged(mo.SCHEDULE_RELOAD_AT_PROFIT);
				}
			}
		}
		
		public bool SCHEDULE_RELOAD_AT_LOSS
		{
			get
			{
				return this._SCHEDULE_RELOAD_AT_LOSS;
			}
			set
			{
				if ((this._SCHEDULE_RELOAD_AT_LOSS != value))
				{
					this._SCHEDULE_RELOAD_AT_LOSS = value;
					this.OnPropertyChanged(mo.SCHEDULE_RELOAD_AT_LOSS);
				}
			}
		}
		
				public bool AUTOSELECTALL_RELOAD
		{
			get
			{
				return this._AUTOSELECTALL_RELOAD;
			}
			set
			{
				if ((this._AUTOSELECTALL_RELOAD != value))
				{
					this._AUTOSELECTALL_RELOAD = value;
					this.OnPropertyChanged(mo.AUTOSELECTALL_RELOAD);
				}
			}
		}
		
		public bool START_BOT_AFTER_RELOAD
		{
			get
			{
				return this._START_BOT_AFTER_RELOAD;
			}
			set
			{
				if ((this._START_BOT_AFTER_RELOAD != value))
				{
					this._START_BOT_AFTER_RELOAD = value;
					this.OnPropertyChanged(mo.START_BOT_AFTER_RELOAD);
				}
			}
		}
		
		/// <summary>
		/// Turning this on does not choose an action; ACTION_AFTER_PROFIT stays Close_Application
		/// until it is set.
		/// </summary>
		public bool CHECK_AFTER_PROFIT
		{
			get
			{
				return this._CHECK_AFTER_PROFIT;
			}
			set
			{
				if ((this._CHECK_AFTER_PROFIT != value))
				{
					this._CHECK_AFTER_PROFIT = value;
					this.OnPropertyChanged(mo.CHECK_AFTER_PROFIT);
				}
			}
		}
		
		public bool CHECK_AFTER_LOSS
		{
			get
			{
				return this._CHECK_AFTER_LOSS;
			}
			set
			{
				if ((this._CHECK_AFTER_LOSS != value))
				{
					this._CHECK_AFTER_LOSS = value;
					this.OnPropertyChanged(mo.CHECK_AFTER_LOSS);
				}
			}
		}
		
		public bool CHECK_AFTER_LOSERS
		{
			get
			{
				return this._CHECK_AFTER_LOSERS;
			}
			set
			{
				if ((this._CHECK_AFTER_LOSERS != value))
				{
					this._CHECK_AFTER_LOSERS = value;
					this.OnPropertyChanged(mo.CHECK_AFTER_LOSERS);
				}
			}
		}
		
		public bool CHECK_AFTER_WINNERS
		{
			get
			{
				return this._CHECK_AFTER_WINNERS;
			}
			set
			{
				if ((this._CHECK_AFTER_WINNERS != value))
				{
					this._CHECK_AFTER_WINNERS = value;
					this.OnPropertyChanged(mo.CHECK_AFTER_WINNERS);
				}
			}
		}
		
		public bool CHECK_AFTER_LAST
		{
			get
			{
				return this._CHECK_AFTER_LAST;
			}
			set
			{
				if ((this._CHECK_AFTER_LAST != value))
				{
					this._CHECK_AFTER_LAST = value;
					this.OnPropertyChanged(mo.CHECK_AFTER_LAST);
				}
			}
		}
		
		/// <summary>
		/// A cast value outside the enum, such as (ApplicationActions)5, is stored as it is; the
		/// setter compares values but does not validate them.
		/// </summary>
		public ApplicationActions ACTION_AFTER_PROFIT
		{
			get
			{
				return this._ACTION_AFTER_PROFIT;
			}
			set
			{
				if ((this._ACTION_AFTER_PROFIT != value))
				{
					this._ACTION_AFTER_PROFIT = value;
					this.OnPropertyChanged(mo.ACTION_AFTER_PROFIT);
				}
			}
		}
		
		public ApplicationActions ACTION_AFTER_LOSS
		{
			get
			{
				return this._ACTION_AFTER_LOSS;
			}
			set
			{
				if ((this._ACTION_AFTER_LOSS != value))
				{
					this._ACTION_AFTER_LOSS = value;
					this.OnPropertyChanged(mo.ACTION_AFTER_LOSS);
				}
			}
		}
		
		public ApplicationActions ACTION_AFTER_LAST
		{
			get
			{
				return this._ACTION_AFTER_LAST;
			}
			set
			{
				if ((this._ACTION_AFTER_LAST != value))
				{
					this._ACTION_AFTER_LAST = value;
					this.OnPropertyChanged(mo.ACTION_AFTER_LAST);
				}
			}
		}
		
		public ApplicationActions ACTION_AFTER_WINNERS
		{
			get
			{
				return this._ACTION_AFTER_WINNERS;
			}
			set
			{
				if ((this._ACTION_AFTER_WINNERS != value))
				{
					this._ACTION_AFTER_WINNERS = value;
					this.OnPropertyChanged(mo.ACTION_AFTER_WINNERS);
				}
			}
		}
		
		public ApplicationActions ACTION_AFTER_LOSERS
		{
			get
			{
				return this._ACTION_AFTER_LOSERS;
			}
			set
			{
				if ((this._ACTION_AFTER_LOSERS != value))
				{
					this._ACTION_AFTER_LOSERS = value;
					this.OnPropertyChanged(mo.ACTION_AFTER_LOSERS);
				}
			}
		}
		
		/// <summary>
		/// Any int is stored, including 0 and negatives, and it starts at 0 because nothing sets
		/// it.
		/// </summary>
		public int NUMERIC_MINUTES_AFTER_LAST
		{
			get
			{
				return this._NUMERIC_MINUTES_AFTER_LAST;
			}
			set
			{
				if ((this._NUMERIC_MINUTES_AFTER_LAST != value))
				{
					this._NUMERIC_MINUTES_AFTER_LAST = value;
					this.OnPropertyChanged(mo.NUMERIC_MINUTES_AFTER_LAST);
				}
			}
		}
		

		
	}
}
