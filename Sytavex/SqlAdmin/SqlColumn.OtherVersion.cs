/*
 * Wraps one table column around a SQL-DMO column handle and supports two changes. Remove drops the
 * column after stripping the table's primary key (when the column is a key) and the column's
 * default, and puts both back if the drop throws. Setting ColumnInformation rebuilds an empty
 * table: it renames the table to a free temporary name, creates a new table under the original
 * name with the changed column, drops the temporary table and points OwnerTable and the column at
 * the new handles.
 * The constructor leaves OwnerTable and m_oSqlDmoColumn null, so both must be assigned before
 * either operation runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SQLDMO;

namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// Summary description for SqlColumn.
	/// </summary>
	public class SqlColumn
	{
		internal string m_name;
		SqlColumnInformation m_info;
		internal IColumn m_oSqlDmoColumn;
		internal SqlTable OwnerTable;

		#region Constructor

		internal SqlColumn(SqlColumnInformation columnInfo)
		{
			m_name = columnInfo.Name;
			m_info = columnInfo;
			OwnerTable = null;
			m_oSqlDmoColumn = null;
		}

		#endregion

		#region Public methods

		public void Remove()
		{
			bool isKey = this.ColumnInformation.Key;
			ArrayList arPKColumns = new ArrayList();

			// If the column is a key column then the table's primary key is removed first.
			// Its columns are kept so that the key can be rebuilt if the drop fails
			if (isKey)
			{
				IKeys keys = OwnerTable.dmoTable.GetKeys();
				for (int i = 0; i < keys.GetCount(); i++)
				{
					// Key type 1 is treated as the primary key. Item indexes are one-based, hence
					// i + 1, and only the first matching key is taken.
					if (keys.Item(i + 1).GetKind() == 1)
					{
						IKeyColumns keyColumns = keys.Item(i + 1).GetKeyColumns();
						for (int x = 0; x < keyColumns.GetCount(); x++)
							arPKColumns.Add(keyColumns.Item(x + 1));
						// The loop breaks right after removing the key, so the shifted indexes are
						// never read.
						keys.Remove(i + 1);
						break;
					}
				}
			}

			// Remove the column's default before dropping the column
			string defaultText = m_oSqlDmoColumn.GetDefault().GetText();
			m_oSqlDmoColumn.GetDefault().Remove();

			try
			{
				// Remove the column from the table
				m_oSqlDmoColumn.Remove();
			}
			catch
			{
				// Restore the default and the primary key
				m_oSqlDmoColumn.GetDefault().SetText(defaultText);
				if (isKey)
				{
					IKey key = new Key();
					key.SetKind(1);
					IKeyColumns keyColumns = key.GetKeyColumns();
					for (int i = 0; i < arPKColumns.Count; i++)
						keyColumns.Add((string) arPKColumns[i]);
					OwnerTable.dmoTable.GetKeys().Add(key);
				}
				// The original exception is rethrown once the default and key are restored.
				throw;
			}
		}

		#endregion

		#region Public variables and properties

		/// <summary>
		/// Returns a structure information about the current column
		/// </summary>
		public SqlColumnInformation ColumnInformation
		{
			get { return m_info; }
			set 
			{
				if (OwnerTable.Rows != 0)
					throw new InvalidOperationException("The table must be empty before a column can be changed.");

				string columnName = this.ColumnInformation.Name;
				string tableName = OwnerTable.Name;

				// Find a free name for the temporary table
				string tempName = "SqlAdminTemp" + OwnerTable.Name;
				// Underscores are appended until no table has the name, e.g. SqlAdminTempOrders,
				// then SqlAdminTempOrders_.
				while (OwnerTable.Database.Tables[tempName] != null)
					tempName = tempName + "_";

				OwnerTable.Columns.Refresh();
				int count = OwnerTable.Columns.Count;
				SqlColumnInformation[] arInfo = new SqlColumnInformation[count];

				// Copy the columns of the table, replacing the current column with the new information
				for (int i = 0; i < count; i++)
				{
					// Matching by name keeps the changed column at its original position. The
					// other columns are cloned.
					if (OwnerTable.Columns[i].ColumnInformation.Name == columnName)
						arInfo[i] = value;
					else
						arInfo[i] = (SqlColumnInformation) OwnerTable.Columns[i].ColumnInformation.Clone();
				}

				SqlTable newTable = null;

				// Rename the current table to the temporary name
				OwnerTable.Name = tempName;

				try
				{
					OwnerTable.Database.Tables.Refresh();
					newTable = OwnerTable.Database.Tables.Add(tableName, arInfo);
				}
				catch
				{
					// Drops any table already created under the original name, then renames the
					// temporary table back.
					if (OwnerTable.Database.Tables[tableName] != null)
						OwnerTable.Database.Tables[tableName].Remove();
					OwnerTable.Database.Tables[tempName].Name = tableName;
					throw;
				}

				// Drop the original table
				OwnerTable.Database.Tables[tempName].Remove();

				// OwnerTable now wraps the new table's handle, so existing references keep working
				// under the original name.
				OwnerTable.dmoTable = newTable.dmoTable;
				OwnerTable.m_strName = tableName;
				OwnerTable.Columns.Refresh();
				// This column now stands for the changed column of the new table.
				SqlColumn changed = OwnerTable.Columns[Array.IndexOf(arInfo, value)];
				m_info = changed.m_info;
				m_name = changed.m_name;
				m_oSqlDmoColumn = changed.m_oSqlDmoColumn;
				newTable.Columns.Refresh();
				newTable.Database.Tables.Refresh();
			}
		}

		/// <summary>
		/// Returns a SqlTable object that represents the table that this column belongs to
		/// </summary>
		public SqlTable Table
		{
			get { return OwnerTable; }
		}

		#endregion
	}
}
