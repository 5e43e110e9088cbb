/*
 * Caches a SqlTable wrapper for each table the DMO database lists: the constructor fills the list
 * at once, Refresh rebuilds it, and Add creates a table and appends its wrapper. Name lookups read
 * only this list, never the server.
 */
using System.Collections;

namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// The tables of a database.
	/// </summary>
	public class SqlTableCollection
	{
		private SqlDatabase	m_Database;
		private ArrayList	m_Tables;

		internal SqlTableCollection(SqlDatabase database)
		{
			m_Database = database;
			m_Tables = new ArrayList();
			Refresh();
		}

		public void Refresh()
		{
			m_Tables.Clear();

			foreach (SQLDMO.Table t in m_Database.dmoDatabase.Tables())
				m_Tables.Add(Wrap(t));
		}

		private SqlTable Wrap(SQLDMO.Table t)
		{
			// Every wrapper is marked User, whatever the table.
			SqlTable table = new SqlTable(t.Name, t.Owner, SqlObjectType.User, t.CreateDate);
			table.ownerDatabase = m_Database;
			table.dmoTable = t;
			return table;
		}

		/// <summary>
		/// Creates a table with the given columns; the key columns make its primary key.
		/// </summary>
		public SqlTable Add(string name, SqlColumnInformation[] columns)
		{
			SQLDMO.Column[] definitions = new SQLDMO.Column[columns.Length];

			for (int i = 0; i < columns.Length; i++)
			{
				definitions[i] = new SQLDMO.Column();
				definitions[i].Name = columns[i].Name;
				definitions[i].Datatype = columns[i].DataType;
				definitions[i].Length = columns[i].Size;
				definitions[i].AllowNulls = columns[i].AllowNulls;
				definitions[i].DefaultText = columns[i].Default;
				definitions[i].Identity = columns[i].Identity;
				definitions[i].InPrimaryKey = columns[i].Key;
			}

			// The wrapper is appended without a Refresh, so it sits last in the list.
			SqlTable table = Wrap(m_Database.dmoDatabase.CreateTable(name, definitions));
			m_Tables.Add(table);
			return table;
		}

		/// <summary>
		/// The table of that name, or null.
		/// </summary>
		public SqlTable this[string name]
		{
			get
			{
				// This is a linear search with ordinal, case-sensitive ==. The first match wins,
				// and an unknown name gives null.
				foreach (SqlTable table in m_Tables)
				{
					if (table.Name == name)
						return table;
				}

				return null;
			}
		}
	}
}
