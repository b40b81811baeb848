/*
 * Maps one info row for LINQ to SQL: a database-generated key, a required creation time, a
 * required floating-point column, an optional integer column and a small-integer column. Every
 * setter skips equal values; otherwise it signals PropertyChanging, stores the field and then
 * signals PropertyChanged, so listeners see the old state first.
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
	public class InfoTable : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One args object reused for every property change across all instances.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Info_id_;

		private System.DateTime _Info_created;

		private double _Info_timezone;

		private System.Nullable<int> _Info_timediff;

		private short _Info_dbsuffix;

		public InfoTable()
		{
		}

		/// <summary>
		/// LINQ to SQL fills this from the database identity after the insert is submitted, so
		/// setting it by hand beforehand does not choose the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="info_id_", Storage="_Info_id_", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Info_id_
		{
			get
			{
				return this._Info_id_;
			}
			set
			{
				if ((this._Info_id_ != value))
				{
					this.SendPropertyChanging();
					this._Info_id_ = value;
					this.RaisePropertyChanged(mo.Info_id_);
					this.SendPropertyChanged("Info_id_");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="info_created", Storage="_Info_created", DbType="DateTime NOT NULL")]
		public System.DateTime Info_created
		{
			get
			{
				return this._Info_created;
			}
			set
			{
				if ((this._Info_created != value))
				{
					this.SendPropertyChanging();
					this._Info_created = value;
					this.RaisePropertyChanged(mo.Info_created);
					this.SendPropertyChanged("Info_created");
				}
			}
		}

		/// <summary>
		/// The time zone's standard offset in hours, written by DB.Utils.AddInfo (the setter was
		/// missing, so that assignment did not compile).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="info_timezone", Storage="_Info_timezone", DbType="Float NOT NULL")]
		public double Info_timezone
		{
			get
			{
				return this._Info_timezone;
			}
			set
			{
				// NaN never equals itself, so assigning NaN raises both events every time, even
				// when the field already holds NaN.
				if ((this._Info_timezone != value))
				{
					this.SendPropertyChanging();
					this._Info_timezone = value;
					this.RaisePropertyChanged(mo.Info_timezone);
					this.SendPropertyChanged("Info_timezone");
				}
			}
		}

		/// <summary>
		/// Nullable column: null means no value is stored, and a null-to-null assignment counts as
		/// equal, so it raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="info_timediff", Storage="_Info_timediff", DbType="Int")]
		public System.Nullable<int> Info_timediff
		{
			get
			{
				return this._Info_timediff;
			}
			set
			{
				// Lifted != is false when both sides are null and true when only one is, so moving
				// between null and 0 counts as a change.
				if ((this._Info_timediff != value))
				{
					this.SendPropertyChanging();
					this._Info_timediff = value;
					this.RaisePropertyChanged(mo.Info_timediff);
					this.SendPropertyChanged("Info_timediff");
				}
			}
		}

		/// <summary>
		/// SmallInt holds -32768 to 32767, the same range as short, so no value of this property
		/// overflows the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="info_dbsuffix", Storage="_Info_dbsuffix", DbType="SmallInt NOT NULL")]
		public short Info_dbsuffix
		{
			get
			{
				return this._Info_dbsuffix;
			}
			set
			{
				if ((this._Info_dbsuffix != value))
				{
					this.SendPropertyChanging();
					this._Info_dbsuffix = value;
					this.RaisePropertyChanged(mo.Info_dbsuffix);
					this.SendPropertyChanged("Info_dbsuffix");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the change is stored silently.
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
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, eventArgs);
			}
		}
	}
}
