namespace LanneNex
{
	using System.Data.Linq;
	using System.Data.SqlServerCe;

	/// <summary>
	/// The LINQ to SQL context of the daily database (an .sdf file). The connection string is
	/// opened as a SQL Server Compact connection, so LINQ to SQL works in its SQL CE mode.
	/// </summary>
	public class db : DataContext
	{
		public db(string connection) : base(new SqlCeConnection(connection))
		{
		}

		public Table<SelectionsTable> SelectionsTable { get { return GetTable<SelectionsTable>(); } }

		public Table<StakePlansTable> StakePlansTable { get { return GetTable<StakePlansTable>(); } }

		public Table<EventsTable> EventsTable { get { return GetTable<EventsTable>(); } }

		public Table<InfoTable> InfoTable { get { return GetTable<InfoTable>(); } }

		public Table<OptionsTable> OptionsTable { get { return GetTable<OptionsTable>(); } }

		public Table<ResponseTimes> ResponseTimes { get { return GetTable<ResponseTimes>(); } }

		public Table<PLTable> PLTable { get { return GetTable<PLTable>(); } }
	}
}
