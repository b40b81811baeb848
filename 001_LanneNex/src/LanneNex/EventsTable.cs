/*
 * Maps one event row to a LINQ to SQL table named after the class, each property a column backed
 * by the private field named in Storage, which LINQ to SQL reads and writes directly. Setters act
 * only on a real change: they signal PropertyChanging, store the value, then signal
 * PropertyChanged.
 */
namespace LanneNex
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class EventsTable : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Shared by every instance and property, so signalling PropertyChanging allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Even_id_;

		private System.DateTime _Even_created;

		private string _Even_type;

		private string _Event_details;

		public EventsTable()
		{
		}

		/// <summary>
		/// The database assigns this identity; once an insert is submitted, AutoSync.OnInsert
		/// copies it back, so a new object reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="even_id_", Storage="_Even_id_", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Even_id_
		{
			get
			{
				return this._Even_id_;
			}
			set
			{
				if ((this._Even_id_ != value))
				{
					// Raised before the store so listeners, including change tracking, still see
					// the old value.
					this.SendPropertyChanging();
					this._Even_id_ = value;
					this.RaisePropertyChanged(mo.Even_id_);
					this.SendPropertyChanged("Even_id_");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="even_created", Storage="_Even_created", DbType="DateTime NOT NULL")]
		public System.DateTime Even_created
		{
			get
			{
				return this._Even_created;
			}
			set
			{
				// DateTime equality compares ticks only, so setting the same instant with another
				// Kind raises no event.
				if ((this._Even_created != value))
				{
					this.SendPropertyChanging();
					this._Even_created = value;
					this.RaisePropertyChanged(mo.Even_created);
					this.SendPropertyChanged("Even_created");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="even_type", Storage="_Even_type", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Even_type
		{
			get
			{
				return this._Even_type;
			}
			set
			{
				if ((this._Even_type != value))
				{
					this.SendPropertyChanging();
					this._Even_type = value;
					this.RaisePropertyChanged(mo.Even_type);
					this.SendPropertyChanged("Even_type");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="event_details", Storage="_Event_details", DbType="NVarChar(100)")]
		public string Event_details
		{
			get
			{
				return this._Event_details;
			}
			set
			{
				if ((this._Event_details != value))
				{
					this.SendPropertyChanging();
					this._Event_details = value;
					this.RaisePropertyChanged(mo.Event_details);
					this.SendPropertyChanged("Event_details");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			// The local copy stops a handler removed on another thread between the check and the
			// call from leaving null to invoke.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, eventArgs);
			}
		}
	}
}
