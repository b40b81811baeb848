// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the data reader, over
// SQLite's. LINQ to SQL in its SQL CE mode compiles its row readers against this type.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Every member forwards to the wrapped SqliteDataReader, so values come back as SQLite stores
    /// them rather than as SQL Server Compact column types, and closing this reader closes
    /// SQLite's.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader r;

        internal SqlCeDataReader(SqliteDataReader inner) { r = inner; }

        public override object this[int ordinal] { get { return r[ordinal]; } }
        public override object this[string name] { get { return r[name]; } }
        public override int Depth { get { return r.Depth; } }
        public override int FieldCount { get { return r.FieldCount; } }
        public override bool HasRows { get { return r.HasRows; } }
        public override bool IsClosed { get { return r.IsClosed; } }
        public override int RecordsAffected { get { return r.RecordsAffected; } }

        public override bool Read() { return r.Read(); }
        public override bool NextResult() { return r.NextResult(); }
        public override void Close() { r.Close(); }
        public override DataTable GetSchemaTable() { return r.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override string GetName(int ordinal) { return r.GetName(ordinal); }
        public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return r.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { return r.GetFieldType(ordinal); }
        public override bool IsDBNull(int ordinal) { return r.IsDBNull(ordinal); }
        public override object GetValue(int ordinal) { return r.GetValue(ordinal); }
        public override int GetValues(object[] values) { return r.GetValues(values); }

        // SQLite keeps values by storage class, so the typed getters convert what is stored.
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(r.GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(r.GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(r.GetValue(ordinal)); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(r.GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(r.GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(r.GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(r.GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(r.GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(r.GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return r.GetDateTime(ordinal); }
        public override Guid GetGuid(int ordinal) { return r.GetGuid(ordinal); }
        public override string GetString(int ordinal) { return Convert.ToString(r.GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return r.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return r.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
    }
}
