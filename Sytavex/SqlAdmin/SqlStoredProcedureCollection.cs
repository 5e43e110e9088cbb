namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// The stored procedures of a database.
	/// </summary>
	public class SqlStoredProcedureCollection
	{
		private SqlDatabase	m_Database;

		internal SqlStoredProcedureCollection(SqlDatabase database)
		{
			m_Database = database;
		}

		/// <summary>
		/// The stored procedure of that name, or null.
		/// </summary>
		public SqlStoredProcedure this[string name]
		{
			get
			{
				foreach (SQLDMO.StoredProcedure p in m_Database.dmoDatabase.StoredProcedures())
				{
					if (p.Name == name)
					{
						SqlStoredProcedure procedure = new SqlStoredProcedure(p.Name, p.Owner, SqlObjectType.User, p.CreateDate);
						procedure.database = m_Database;
						procedure.procedureHandle = p;
						return procedure;
					}
				}

				return null;
			}
		}
	}
}
