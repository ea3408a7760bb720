// Stand-in for the Microsoft Jet 4.0 OLE DB provider, which Mono does not have: only the
// members Data.cs calls, handing the work to SQLite through Mono.Data.Sqlite. Compiled into
// Tida on non-Windows builds, where it wins over the framework's System.Data.OleDb (CS0436).
// It reads Data.cs's Jet dialect: "SELECT TOP n" becomes "LIMIT n", a #date# literal, which
// Jet reads month first whatever the culture, and a date or time string in the current
// culture's short date or long time pattern become the stored form 'yyyy-MM-dd HH:mm:ss' (a time
// alone on 1899-12-30, as Jet keeps it).
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqliteConnection _connection;

		public OleDbConnection(string connectionString)
		{
			Match dataSource = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
			_connection = new SqliteConnection("Data Source=" + dataSource.Groups[1].Value);
		}

		public ConnectionState State { get { return _connection.State; } }

		public void Open()
		{
			_connection.Open();
		}

		public void Close()
		{
			_connection.Close();
		}
	}

	public class OleDbParameterCollection
	{
		internal List<object> _values = new List<object>();

		// Jet binds by position, so the name is not used.
		public void AddWithValue(string parameterName, object value)
		{
			_values.Add(value);
		}
	}

	public class OleDbCommand
	{
		private const string STORED_FORMAT = "yyyy-MM-dd HH:mm:ss";
		private string _sql;
		private OleDbConnection _connection;
		private OleDbParameterCollection _parameters = new OleDbParameterCollection();

		public OleDbCommand(string sql, OleDbConnection connection)
		{
			_sql = sql;
			_connection = connection;
		}

		public OleDbParameterCollection Parameters { get { return _parameters; } }

		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = ToSqlite())
				return cmd.ExecuteNonQuery();
		}

		internal SqliteCommand ToSqlite()
		{
			string sql = Regex.Replace(_sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", "SELECT $2 LIMIT $1",
				RegexOptions.IgnoreCase | RegexOptions.Singleline);
			sql = Regex.Replace(sql, "#([^#]*)#",
				m => "'" + DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString(STORED_FORMAT, CultureInfo.InvariantCulture) + "'");

			SqliteCommand cmd = new SqliteCommand(sql, _connection._connection);
			foreach (object value in _parameters._values)
				cmd.Parameters.Add(new SqliteParameter { Value = ToStored(value) });
			return cmd;
		}

		// Callers pass ToShortDateString() and ToLongTimeString(); Jet would store them as a
		// Date/Time.
		private static object ToStored(object value)
		{
			string text = value as string;
			if (text == null)
				return value;

			DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
			DateTime parsed;
			if (DateTime.TryParseExact(text, format.ShortDatePattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
				return parsed.Date.ToString(STORED_FORMAT, CultureInfo.InvariantCulture);
			if (DateTime.TryParseExact(text, format.LongTimePattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
				return new DateTime(1899, 12, 30).Add(parsed.TimeOfDay).ToString(STORED_FORMAT, CultureInfo.InvariantCulture);
			return text;
		}
	}

	public class OleDbDataAdapter
	{
		private OleDbConnection _connection;
		private OleDbCommand _selectCommand;

		public OleDbDataAdapter(string sql, string connectionString)
		{
			_connection = new OleDbConnection(connectionString);
			_selectCommand = new OleDbCommand(sql, _connection);
		}

		public OleDbCommand SelectCommand { get { return _selectCommand; } }

		// Opens and closes its own connection, as the real adapter does.
		public int Fill(DataTable dataTable)
		{
			_connection.Open();
			try
			{
				using (SqliteCommand cmd = _selectCommand.ToSqlite())
					return new SqliteDataAdapter(cmd).Fill(dataTable);
			}
			finally
			{
				_connection.Close();
			}
		}
	}
}
