/*
 * Maps an options row for LINQ to SQL, with a database-generated key and one required text column
 * of at most 20 characters. Setters store only real changes, signalling PropertyChanging before
 * the field is written and PropertyChanged after.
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
	public class OptionsTable : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Opt_id_;

		private string _Opt_dbversion;

		public OptionsTable()
		{
		}

		/// <summary>
		/// Identity key set by the database; AutoSync.OnInsert writes it back here once the insert
		/// is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="opt_id_", Storage="_Opt_id_", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Opt_id_
		{
			get
			{
				return this._Opt_id_;
			}
			set
			{
				if ((this._Opt_id_ != value))
				{
					this.SendPropertyChanging();
					this._Opt_id_ = value;
					this.RaisePropertyChanged(mo.Opt_id_);
					this.SendPropertyChanged("Opt_id_");
				}
			}
		}

		/// <summary>
		/// NOT NULL with CanBeNull=false: assign a non-null string before submitting. A value
		/// longer than 20 characters does not fit the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="opt_dbversion", Storage="_Opt_dbversion", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Opt_dbversion
		{
			get
			{
				return this._Opt_dbversion;
			}
			set
			{
				// String != compares contents, so assigning an equal but separate string raises
				// nothing.
				if ((this._Opt_dbversion != value))
				{
					this.SendPropertyChanging();
					this._Opt_dbversion = value;
					this.RaisePropertyChanged(mo.Opt_dbversion);
					this.SendPropertyChanged("Opt_dbversion");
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
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, eventArgs);
			}
		}
	}
}
