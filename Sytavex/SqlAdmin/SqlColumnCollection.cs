/*
 * Keeps one SqlColumn for each column of the owning table, built from the table's DMO handle. The
 * list starts empty and only Refresh fills it, so until Refresh has run Count is 0 and the indexer
 * throws.
 */
using System.Collections;

namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// The columns of a table.
	/// </summary>
	public class SqlColumnCollection
	{
		private SqlTable	m_Table;
		private ArrayList	m_Columns;

		public SqlColumnCollection(SqlTable table)
		{
			m_Table = table;
			m_Columns = new ArrayList();
		}

		public void Refresh()
		{
			m_Columns.Clear();

			foreach (SQLDMO.Column c in m_Table.dmoTable.GetColumns())
			{
				SqlColumnInformation info = new SqlColumnInformation();
				info.Name = c.Name;
				info.DataType = c.Datatype;
				info.Size = c.Length;
				info.AllowNulls = c.AllowNulls;
				info.Default = c.DefaultText;
				info.Identity = c.Identity;
				info.Key = c.InPrimaryKey;

				// The owner and DMO column set here are what the wrapper's Remove and
				// ColumnInformation setter work through.
				SqlColumn column = new SqlColumn(info);
				column.OwnerTable = m_Table;
				column.ColumnHandle = c;
				m_Columns.Add(column);
			}
		}

		public int Count
		{
			get
			{
				return m_Columns.Count;
			}
		}

		public SqlColumn this[int index]
		{
			get
			{
				return (SqlColumn)m_Columns[index];
			}
		}
	}
}
