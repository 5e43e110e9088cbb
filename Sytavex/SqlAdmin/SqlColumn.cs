/*
 * Wraps one table column backed by a SQLDMO column handle. Remove drops the column after detaching
 * its default and, for key columns, its key, and restores both if the drop throws. Setting
 * ColumnInformation rebuilds the whole table under a temporary name and then repoints the owning
 * SqlTable and this column at the new objects. ColumnHandle and OwnerTable start null and must be
 * set elsewhere before either operation is used.
 */
using System;
using System.Collections;

using SQLDMO;

namespace Sytavex.SqlAdmin
{
	// 摘要:
	//     表示数据库表的列。
	public class SqlColumn
	{
		internal string ColumnName;
		private SqlColumnInformation info;
		internal IColumn ColumnHandle;
		internal SqlTable OwnerTable;

		internal SqlColumn(SqlColumnInformation columnInfo)
		{
			info = columnInfo;
			ColumnName = columnInfo.Name;
			ColumnHandle = null;
			OwnerTable = null;
		}
		//
		// 摘要:
		//     删除数据列。
		public void Remove()
		{
			bool isKey = ColumnInformation.Key;
			// The key's column names are saved so the key can be rebuilt if the drop fails.
			ArrayList keyColumns = new ArrayList();
			int i;
			if (isKey)
			{
				IKeys keys = Table.dmoTable.GetKeys();
				for (i = 0; i < keys.GetCount(); i++)
				{
					// DMO collections here are 1-based, so loop index i maps to Item(i + 1); only
					// the first key of kind 1 is saved and removed.
					IKey key = keys.Item(i + 1);
					if (key.GetKind() != 1)
						continue;
					IKeyColumns columns = key.GetKeyColumns();
					int j;
					for (j = 0; j < columns.GetCount(); j++)
						keyColumns.Add(columns.Item(j + 1));
					keys.Remove(i + 1);
					break;
				}
			}
			// The default text is read before the default is removed so the catch block can
			// recreate it.
			string defaultText = ColumnHandle.GetDefault().GetText();
			ColumnHandle.GetDefault().Remove();
			try
			{
				ColumnHandle.Remove();
			}
			catch
			{
				ColumnHandle.GetDefault().Create(defaultText);
				if (isKey)
				{
					// The rollback rebuilds a kind-1 key from the saved names, then rethrows the
					// original error.
					IKey constraint = new Key();
					constraint.SetKind(1);
					IKeyColumns columns = constraint.GetKeyColumns();
					for (i = 0; i < keyColumns.Count; i++)
						columns.Add((string)keyColumns[i]);
					OwnerTable.dmoTable.GetKeys().Add(constraint);
				}
				throw;
			}
		}
		//
		// 摘要:
		//     获取或设置与该列有关的信息。
		//
		// 异常:
		//  System.InvalidOperationException:
		//     设置信息时出现错误。
		public SqlColumnInformation ColumnInformation
		{
			get
			{
				return info;
			}
			set
			{
				// Only allowed on an empty table, because the rebuild creates a new table and
				// copies no rows.
				if (Table.Rows != 0)
					throw new InvalidOperationException(Localization.ResourceLookup.GetString(Resources.Lookup.GetString(2308)));
				string columnName = ColumnInformation.Name;
				string tableName = Table.Name;
				string tempName = Resources.Lookup.GetString(2352) + Table.Name;
				bool exists = Table.Database.Tables[tempName] != null;
				while (exists)
				{
					// The suffix is appended again until no table has the name.
					tempName = tempName + Resources.Lookup.GetString(2364);
					exists = Table.Database.Tables[tempName] != null;
				}
				Table.Columns.Refresh();
				int count = Table.Columns.Count;
				SqlColumnInformation[] colsinfo = new SqlColumnInformation[count];
				for (int i = 0; i < count; i++)
				{
					// Other columns are cloned, and the matching column takes the new value.
					if (Table.Columns[i].ColumnInformation.Name != columnName)
						colsinfo[i] = (SqlColumnInformation)Table.Columns[i].ColumnInformation.Clone();
					else
						colsinfo[i] = value;
				}
				SqlTable newTable = null;
				Table.Name = tempName;
				try
				{
					Table.Database.Tables.Refresh();
					newTable = Table.Database.Tables.Add(tableName, colsinfo);
				}
				catch
				{
					// On failure, any table created under the original name is dropped and the old
					// table is renamed back.
					exists = Table.Database.Tables[tableName] != null;
					if (exists)
						Table.Database.Tables[tableName].Remove();
					Table.Database.Tables[tempName].Name = tableName;
					throw;
				}
				Table.Database.Tables[tempName].Remove();
				Table.dmoTable = newTable.dmoTable;
				Table.m_strName = tableName;
				Table.Columns.Refresh();
				// This column now stands for the changed column of the new table.
				SqlColumn changed = Table.Columns[Array.IndexOf(colsinfo, value)];
				// Copying fields instead of replacing the object keeps existing references to this
				// SqlColumn valid.
				info = changed.info;
				ColumnName = changed.ColumnName;
				ColumnHandle = changed.ColumnHandle;
				newTable.Columns.Refresh();
				newTable.Database.Tables.Refresh();
			}
		}
		//
		// 摘要:
		//     获取数据列所在的表。
		//
		// 返回结果:
		//     数据列所在的表。
		public SqlTable Table
		{
			get
			{
				return OwnerTable;
			}
		}
	}
}
