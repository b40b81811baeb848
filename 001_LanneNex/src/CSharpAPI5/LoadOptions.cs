/*
 * Holds a set of load filters (countries, event types, names, distances, race numbers, extra info
 * and market-kind flags) and raises INotifyPropertyChanged whenever one of them is replaced with a
 * different value. Every setter compares the incoming value with the stored one and returns early
 * when nothing changed, so listeners only hear about real changes. Lists are compared by
 * reference, so adding to or removing from an existing list raises no event; a caller must assign
 * a new list to notify.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Web;
using LanneNex;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CSharpAPI5
{
	public class LoadOptions : PropertiesClass, IProperty, INotifyPropertyChanged
	{
		/// <summary>
		/// Every list starts empty rather than null, so callers can add items without a null check;
		/// WinnerMarkets is the only flag switched on.
		/// </summary>
		public LoadOptions()
		{
			this.Countries = new List<string>();
			this.EventTypes = new List<int>();
			this.EventNames = new List<string>();	
			this.SoccerMarketNames = new List<string>();
			this.Distances = new List<string>();
			this.RaceNumber = new List<string>();
			this.ExtraInfo = new List<string>();
			this.WinnerMarkets = true;
		}
		/// <summary>
		/// Passing true seeds Countries with "GB" and EventTypes with 7; passing false gives the
		/// same result as the parameterless constructor. Setters fire during construction, but no
		/// handler can be attached yet, so those notifications reach nobody.
		/// </summary>
		public LoadOptions(bool initial)
		{
			if (initial)
			{
				this.Countries = new List<string>() {"GB"};
				this.EventTypes = new List<int>() {7};
				this.EventNames = new List<string>();
				this.Distances = new List<string>();
				this.RaceNumber = new List<string>();
				this.ExtraInfo = new List<string>();
				this.SoccerMarketNames = new List<string>();
				this.WinnerMarkets = true;
			}
			else
			{
				this.Countries = new List<string>();
				this.EventTypes = new List<int>();
				this.EventNames = new List<string>();
				this.Distances = new List<string>();
				this.RaceNumber = new List<string>();
				this.ExtraInfo = new List<string>();
				this.SoccerMarketNames = new List<string>();
				this.WinnerMarkets = true;
			}
		}


		private bool commonFiltersOnly;
		public bool CommonFiltersOnly
		{
			get
			{
				return this.commonFiltersOnly;
			}
			set
			{
				// Skipping equal assignments keeps two-way bindings from looping when a listener
				// writes the same value back.
				var changed = this.commonFiltersOnly != value;
				if (!changed)
					return;
				this.commonFiltersOnly = value;
				OnPropertyChanged(enumStore.CommonFiltersOnly);
			}
		}

		private List<string> countries;
		public List<string> Countries
		{
			get
			{
				return this.countries;
			}
			set
			{
				// List<T> does not override Equals, so this is a reference check: a new list
				// holding the same items still counts as a change, and editing the stored list in
				// place does not.
				var changed = !Object.Equals(this.countries, value);
				if (!changed)
					return;
				this.countries = value;
				OnPropertyChanged(enumStore.Countries);
			}
		}

		private List<int> eventTypes;
		public List<int> EventTypes
		{
			get
			{
				return this.eventTypes;
			}
			set
			{
				var changed = !Object.Equals(this.eventTypes, value);
				if (!changed)
					return;
				this.eventTypes = value;
				OnPropertyChanged(enumStore.EventTypes);
			}
		}

		private bool bsp;
		public bool BSP
		{
			get
			{
				return this.bsp;
			}
			set
			{
				var changed = this.bsp != value;
				if (!changed)
					return;
				this.bsp = value;
				OnPropertyChanged(enumStore.BSP);
			}
		}

		/// <summary>
		/// Set to true by both constructors; the field default is false, so that first assignment
		/// passes the change check.
		/// </summary>
		private bool winnerMarkets;
		public bool WinnerMarkets
		{
			get
			{
				return this.winnerMarkets;
			}
			set
			{
				var changed = this.winnerMarkets != value;
				if (!changed)
					return;
				this.winnerMarkets = value;
				OnPropertyChanged(enumStore.WinnerMarkets);
			}
		}

		private bool fcMarkets;
		public bool FCMarkets
		{
			get
			{
				return this.fcMarkets;
			}
			set
			{
				var changed = this.fcMarkets != value;
				if (!changed)
					return;
				this.fcMarkets = value;
				OnPropertyChanged(enumStore.FCMarkets);
			}
		}

        private bool placeMarkets;
        public bool PlaceMarkets
        {
            get
            {
                return this.placeMarkets;
            }
            set
            {
                var changed = this.placeMarkets != value;
                if (!changed)
                    return;
                this.placeMarkets = value;
                OnPropertyChanged(enumStore.PlaceMarkets);
            }
        }

        /// <summary>
        /// Kept as a separate flag from PlaceMarkets, each with its own notification.
        /// </summary>
        private bool anyPlaceMarkets;
        public bool AnyPlaceMarkets
        {
            get
            {
                return this.anyPlaceMarkets;
            }
            set
            {
                var changed = this.anyPlaceMarkets != value;
                if (!changed)
                    return;
                this.anyPlaceMarkets = value;
                OnPropertyChanged(enumStore.AnyPlaceMarkets);
            }
        }


        private List<string> eventNames;
		public List<string> EventNames
		{
			get
			{
				return this.eventNames;
			}
			set
			{
				var changed = !Object.Equals(this.eventNames, value);
				if (!changed)
					return;
				this.eventNames = value;
				OnPropertyChanged(enumStore.EventNames);
			}
		}

		private List<string> soccerMarketNames;
		public List<string> SoccerMarketNames
		{
			get
			{
				return this.soccerMarketNames;
			}
			set
			{
				var changed = !Object.Equals(this.soccerMarketNames, value);
				if (!changed)
					return;
				this.soccerMarketNames = value;
				OnPropertyChanged(enumStore.SoccerMarketNames);
			}
		}

		private List<string> distances;
		public List<string> Distances
		{
			get
			{
				return this.distances;
			}
			set
			{
				var changed = !Object.Equals(this.distances, value);
				if (!changed)
					return;
				this.distances = value;
				OnPropertyChanged(enumStore.Distances);
			}
		}

		private List<string> raceNumber;
		public List<string> RaceNumber
		{
			get
			{
				return this.raceNumber;
			}
			set
			{
				var changed = !Object.Equals(this.raceNumber, value);
				if (!changed)
					return;
				this.raceNumber = value;
				OnPropertyChanged(enumStore.RaceNumber);
			}
		}

		private List<string> extraInfo;
		public List<string> ExtraInfo
		{
			get
			{
				return this.extraInfo;
			}
			set
			{
				// The same reference check as the other list setters applies, so null to null is
				// no change while null to an empty list is.
				var changed = !Object.Equals(this.extraInfo, value);
				if (!changed)
					return;
				this.extraInfo = value;
				OnPropertyChanged(enumStore.ExtraInfo);
			}
		}

		/// <summary>
		/// Subscribers receive the enumStore entry passed by the setter as the event arguments.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			// Copying the delegate to a local first means a handler removed on another thread
			// between the null check and the call cannot cause a NullReferenceException.
			var handler = this.PropertyChanged;
			if (handler != null)
				handler(this, eventArgs);
		}
    }
}
