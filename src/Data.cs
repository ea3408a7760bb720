/*
 * Wraps reads and writes against the database named by Util.connectionString. Queries go through
 * GetDataTable, which returns a filled DataTable, and statements go through ExecuteQuery, which
 * opens a connection for one non-query call; both bind values with AddParameters. Each public
 * method pairs SQL text holding ? placeholders with its arguments in the same order. Stamp rows
 * live in Tida and point to Projects through ProjectId, while Settings holds key/value pairs.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Tida
{
	/// <summary>
	/// Data class
	/// </summary>

	class Data
	{
		// General Methods

		private static DataTable GetDataTable(string sqlQuery, params object[] parameters)
		{
			DataTable dt = new DataTable();

			// Fill opens the adapter's connection itself and closes it again, so no explicit Open
			// or Close is needed here.
			OleDbDataAdapter adapter = new OleDbDataAdapter(sqlQuery, Util.connectionString);
			AddParameters(adapter.SelectCommand, parameters);
			adapter.Fill(dt);

			return dt;
		}

		private static void ExecuteQuery(string sqlQuery, params object[] parameters)
		{
			OleDbConnection conn = new OleDbConnection(Util.connectionString);

			OleDbCommand cmd = new OleDbCommand(sqlQuery, conn);
			AddParameters(cmd, parameters);

			try
			{
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Reached with an open connection when ExecuteNonQuery fails after Open, so the
				// connection is closed on the error path too before the exception leaves.
				if (conn.State == System.Data.ConnectionState.Open)
					conn.Close();
			}
		}

		// Add positional parameters to the command
		private static void AddParameters(OleDbCommand cmd, object[] parameters)
		{
			if (parameters == null)
				return;

			// OleDb binds ? placeholders by position, not by name, so the @p names are only labels
			// and the array order must match the order of ? in the SQL text. A null value is sent
			// as an empty string.
			for (int i = 0; i < parameters.Length; i++)
			{
				cmd.Parameters.AddWithValue("@p" + i, parameters[i] ?? string.Empty);
			}
		}

		// Restore methods
		public static void CreateSettingsTable()
		{
			string sql = "CREATE TABLE Settings (KeyName varchar(255), KeyValue varchar(255))";			
			// The Version and Worktime rows are seeded at once because SetSetting only updates
			// existing rows; Settings reads Worktime 480 as minutes, giving eight hours.
			ExecuteQuery(sql);

			sql = "INSERT INTO Settings VALUES('Version', '2.62')";
			ExecuteQuery(sql);

			sql = "INSERT INTO Settings VALUES('Worktime', '480')";
			ExecuteQuery(sql);
		}
		
		public static System.Data.DataTable GetLatestStamp()
		{
			// Takes the row with the highest Id; an empty Tida table gives a result with no rows.
			string sql = "SELECT TOP 1 Id, InOut, DateT, TimeT, ProjectId FROM Tida ORDER BY Id DESC";
			return GetDataTable(sql);
		}
		
		// Get Project methods.

		public static System.Data.DataTable GetProjects()
		{
			string sql = "SELECT * FROM Projects ORDER BY ProjectNumber";
			return GetDataTable(sql);
		}

		public static System.Data.DataTable GetProject(string projectNumber)
		{
			string sql = @"SELECT * FROM Projects WHERE ProjectNumber = ?";
			return GetDataTable(sql, projectNumber);
		}

		public static System.Data.DataTable GetProject(string projectNumber, 
			string projectName)
		{
			string sql = @"SELECT * FROM Projects WHERE ProjectNumber = ?" 
				+ " AND ProjectName = ?";
			return GetDataTable(sql, projectNumber, projectName);
		}

		public static System.Data.DataTable GetStamps(string projectId)
		{
			string sql = @"SELECT * FROM Tida WHERE ProjectId = ?"; 
			return GetDataTable(sql, projectId);
		}

		// Methods for saving

		public static void AddProject(string projectNumber, string projectName)
		{
			string sql = @"INSERT INTO Projects (ProjectName, ProjectNumber) VALUES(?, ?)";

			// The name goes first to match the column list (ProjectName, ProjectNumber), not the
			// method's parameter order.
			ExecuteQuery(sql, projectName, projectNumber);
		}

		public static void UpdateProject(string projectId, string projectNumber, 
			string projectName)
		{
			string sql = @"UPDATE Projects SET ProjectName = ?" 
				+ ", ProjectNumber = ?" + 
				" WHERE Id = ?";

			// Arguments follow the placeholders: name, then number, then the Id for the WHERE
			// clause.
			ExecuteQuery(sql, projectName, projectNumber, projectId);
		}

		// Delete methods

		public static void DeleteProject(string projectId)
		{
			string sql = @"DELETE FROM Projects WHERE Id = ?";

			ExecuteQuery(sql, projectId);
		}

		public static void DeleteAllStamps()
		{
			string sql = @"DELETE FROM Tida";

			ExecuteQuery(sql);
		}

		public static void DeleteProjectStamps(string[] projectId)
		{
			// An empty array skips the call, since the loop would otherwise leave a bare WHERE.
			if (projectId.Length > 0)
			{
				string sql = @"DELETE FROM Tida WHERE ";

				for (int i = 0; i < projectId.Length; i++)
				{
					sql = sql + "projectid = ? OR ";
				}
				
				// Strips the trailing " OR " of four characters; with two ids the text becomes
				// "DELETE FROM Tida WHERE projectid = ? OR projectid = ?".
				sql = sql.Remove(sql.Length - 4);

				// Passed as object[] so that each id binds to its own placeholder.
				ExecuteQuery(sql, (object[])projectId);
			}
		}

		// Data for the grid methods

		public static System.Data.DataTable GetProjectData()
		{
			// The INNER JOIN leaves out stamps whose ProjectId has no row in Projects.
			string sql = @"SELECT Tida.ID, Tida.DateT, Tida.TimeT, Tida.InOut, " 
				+ "Projects.ProjectNumber, Projects.ProjectName " + 
				"FROM Tida INNER JOIN Projects ON Projects.Id = Tida.ProjectId ORDER BY DateT, TimeT";

			return GetDataTable(sql);
		}			

		public static System.Data.DataTable GetProjectData(string projectId)
		{
			string sql = @"SELECT Tida.ID, Tida.DateT, Tida.TimeT, Tida.InOut, " 
				+ "Projects.ProjectNumber, Projects.ProjectName " + 
				"FROM Tida INNER JOIN Projects ON Projects.Id = Tida.ProjectId WHERE ProjectId = ?" 
				+ " ORDER BY DateT, TimeT";	
		
			return GetDataTable(sql, projectId);
		}

		public static System.Data.DataTable GetProjectData(string fromDate, string toDate,
			string projectId)
		{
			// BETWEEN includes both end dates; the values bind in the order from date, to date,
			// project id.
			string sql = @"SELECT Tida.ID, Tida.DateT, Tida.TimeT, Tida.InOut, " 
				+ "Projects.ProjectNumber, Projects.ProjectName " + 
				"FROM Tida INNER JOIN Projects ON Projects.Id = Tida.ProjectId WHERE " 
				+ "Tida.DateT BETWEEN ? AND ? AND ProjectId = ? ORDER BY DateT, TimeT";	
		
			return GetDataTable(sql, fromDate, toDate, projectId);
		}

		public static void DeleteStamps(string[] stampId)
		{
			// Build the delete query string
			if (stampId.Length > 0)
			{
				string sql = @"DELETE FROM Tida WHERE ";

				for (int i = 0; i < stampId.Length; i++)
				{
					// Only the first term omits OR; three ids give "ID = ? OR ID = ? OR ID = ?".
					if (i == 0)
						sql = sql + "ID = ?";
					else
						sql = sql + " OR ID = ?";
				}

				ExecuteQuery(sql, (object[])stampId);	
			}				
		}

		// Get the stamps from the database for the currentday
		public static DataTable GetTodayStamps()
		{
			// Jet reads a #date# literal month first whatever the regional settings, so the date
			// is written in that fixed form.
			string sql = @"SELECT * FROM Tida WHERE DateT = #" 
				+ DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "# ORDER BY TimeT";

			return GetDataTable(sql);
		}

		// Save the current values to the database 
		public static void SaveStamp(string date, string time, string stamp, 
			string projectId)
		{		
			string sql = @"INSERT INTO Tida (DateT, TimeT, InOut, ProjectId) VALUES(?, ?, ?, ?)";

			// Values bind in the column order DateT, TimeT, InOut, ProjectId.
			ExecuteQuery(sql, date, time, stamp, projectId);
		}

		public static DataTable GetLatestUser()
		{
			// Same query as GetLatestStamp: the stamp row with the highest Id.
			string sql = @"SELECT TOP 1 Id, InOut, DateT, TimeT, ProjectId FROM Tida ORDER BY Id DESC";
			return GetDataTable(sql);
		}

		public static string GetSetting(string key)
		{
			DataTable dt = new DataTable();
			string strSql = @"SELECT keyvalue FROM settings WHERE keyname = ?";
			string returnStr = "";

			// Any failure is swallowed, so the caller gets the same empty string as for an unknown
			// key.
			try
			{
				dt = GetDataTable(strSql, key);
			}
			catch
			{}

			if (dt.Rows.Count > 0)
			{
				// If keyname repeats, only the first matching row's value is used.
				returnStr = dt.Rows[0][0].ToString();
			}

			return returnStr;
		}

		public static void SetSetting(string key, string keyvalue)
		{
			string strSql = @"UPDATE settings SET keyvalue = ?" 
				+ " WHERE keyname = ?";
			
				// An UPDATE changes nothing when no row has this key, so a new key is never added.
				ExecuteQuery(strSql, keyvalue, key);
		}
	}
}
