using System.Data;
using SQLDMO;

namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// A database on a server, reached with a login.
	/// </summary>
	public class SqlDatabase
	{
		internal Database	dmoDatabase;
		private SqlTableCollection	m_Tables;

		public SqlDatabase(string serverName, string userName, string password, string dbName)
		{
			SQLServer server = new SQLServerClass();
			server.Connect(serverName, userName, password);
			dmoDatabase = server.GetDatabase(dbName);
		}

		/// <summary>
		/// Runs the SQL and gives one table per result set.
		/// </summary>
		public DataTable[] Query(string sql)
		{
			return dmoDatabase.ExecuteWithResults(sql);
		}

		public SqlTableCollection Tables
		{
			get
			{
				if (m_Tables == null)
					m_Tables = new SqlTableCollection(this);

				return m_Tables;
			}
		}

		public SqlStoredProcedureCollection StoredProcedures
		{
			get
			{
				return new SqlStoredProcedureCollection(this);
			}
		}
	}
}
