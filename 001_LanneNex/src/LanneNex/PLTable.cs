/*
 * Maps one row for LINQ to SQL with a database-generated key, an integer column, a required and an
 * optional floating-point column, and a creation time. Setters skip unchanged values; otherwise
 * they signal PropertyChanging, store the field and signal PropertyChanged.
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
	public class PLTable : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Pl_id_;

		private int _Pl_mid;

		private double _Pl_pl;

		private System.Nullable<double> _Pl_wallet_pl;

		private System.DateTime _Pl_created;

		public PLTable()
		{
		}

		/// <summary>
		/// Database identity: it reads 0 on a new object until the insert is submitted and AutoSync
		/// copies the value back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="pl_id_", Storage="_Pl_id_", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Pl_id_
		{
			get
			{
				return this._Pl_id_;
			}
			set
			{
				if ((this._Pl_id_ != value))
				{
					this.SendPropertyChanging();
					this._Pl_id_ = value;
					this.RaisePropertyChanged(mo.Pl_id_);
					this.SendPropertyChanged("Pl_id_");
				}
			}
		}

		/// <summary>
		/// Required Int column with no default in the mapping, so an unset value is stored as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="pl_mid", Storage="_Pl_mid", DbType="Int NOT NULL")]
		public int Pl_mid
		{
			get
			{
				return this._Pl_mid;
			}
			set
			{
				if ((this._Pl_mid != value))
				{
					this.SendPropertyChanging();
					this._Pl_mid = value;
					this.RaisePropertyChanged(mo.Pl_mid);
					this.SendPropertyChanged("Pl_mid");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="pl_pl", Storage="_Pl_pl", DbType="Float NOT NULL")]
		public double Pl_pl
		{
			get
			{
				return this._Pl_pl;
			}
		}

		/// <summary>
		/// Optional Float column: null is stored as SQL NULL, and a null-to-null assignment raises
		/// no event.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="pl_wallet_pl", Storage="_Pl_wallet_pl", DbType="Float")]
		public System.Nullable<double> Pl_wallet_pl
		{
			get
			{
				return this._Pl_wallet_pl;
			}
			set
			{
				// Lifted comparison on double?: NaN against NaN still counts as a change, so both
				// events fire.
				if ((this._Pl_wallet_pl != value))
				{
					this.SendPropertyChanging();
					this._Pl_wallet_pl = value;
					this.RaisePropertyChanged(mo.Pl_wallet_pl);
					this.SendPropertyChanged("Pl_wallet_pl");
				}
			}
		}

		/// <summary>
		/// Set this before inserting, because DateTime's default lies below the lowest value a SQL
		/// datetime column accepts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="pl_created", Storage="_Pl_created", DbType="DateTime NOT NULL")]
		public System.DateTime Pl_created
		{
			get
			{
				return this._Pl_created;
			}
			set
			{
				if ((this._Pl_created != value))
				{
					this.SendPropertyChanging();
					this._Pl_created = value;
					this.RaisePropertyChanged(mo.Pl_created);
					this.SendPropertyChanged("Pl_created");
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
			// Reading the event once into a local keeps the null check and the call on the same
			// delegate.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, eventArgs);
			}
		}
	}
}
