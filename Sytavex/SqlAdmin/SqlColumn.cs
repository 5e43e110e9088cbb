using System;
using System.Collections;

using Interop = ComInteropDefinitions.ComInteropHelpers;

namespace Sytavex.SqlAdmin
{
	// 摘要:
	//     表示数据库表的列。
	public class SqlColumn
	{
		internal string ColumnName;
		private SqlColumnInformation info;
		internal Interop.IWorksheetView ColumnHandle;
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
			bool pkey = ColumnInformation.Key;
			ArrayList list = new ArrayList();
			int i;
			if (pkey != false)
			{
				// Only the first key whose kind is 1 is taken apart: its column names are saved so
				// it can be rebuilt if the drop fails, then it is removed and the loop stops.
				Interop.IWorkbookLink keys = (Interop.IWorkbookLink)((Interop.IShapeCollection)Table.smoObject).GetItems();
				for (i = 0; i < keys.GetCount(); i++)
				{
					Interop.IValueBuffer key = (Interop.IValueBuffer)keys.Item((object)(i + 1));
					if (key.GetKind() != 1)
						continue;
					Interop.IValueHolder columns = (Interop.IValueHolder)key.GetEntries();
					int j;
					for (j = 0; j < columns.GetCount(); j++)
						list.Add(columns.Item((object)(j + 1)));
					keys.Remove((object)(i + 1));
					break;
				}
			}
			// The default's text is read before the default is removed, because the catch block
			// needs it to recreate the default.
			string name = (string)((Interop.IFontSettings)ColumnHandle.GetDefault()).GetText();
			((Interop.IFontSettings)ColumnHandle.GetDefault()).Remove();
			try
			{
				ColumnHandle.Remove();
			}
			catch
			{
				((Interop.IFontSettings)ColumnHandle.GetDefault()).Create(name);
				if (pkey != false)
				{
					Interop.IValueBuffer constraint = (Interop.IValueBuffer)(object)new Interop.ValueBufferImpl();
					constraint.SetKind(1);
					Interop.IValueHolder keys = (Interop.IValueHolder)constraint.GetEntries();
					for (i = 0; i < list.Count; i++)
						keys.Add((string)list[i]);
					((Interop.IWorkbookLink)((Interop.IShapeCollection)OwnerTable.smoObject).GetItems()).Add(constraint);
				}
				// Rethrowing after the restore means the caller still sees the drop failure even
				// though the default and key are back.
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
				// The table is rebuilt under a new definition, so the change is refused unless the
				// table has no rows.
				if (Table.Rows != 0)
					throw new InvalidOperationException((string)Localization.ResourceLookup.GetString2(Resources.Lookup.GetString(2308)));
				string name1 = (string)ColumnInformation.Name;
				string tableName = Table.Name;
				string name2 = Resources.Lookup.GetString(2352) + Table.Name;
				bool exist1 = Table.Database.Tables[name2] != null;
				// Keeps appending a suffix until the temporary name matches no existing table.
				while (exist1)
				{
					name2 = name2 + Resources.Lookup.GetString(2364);
					exist1 = Table.Database.Tables[name2] != null;
				}
				Table.Columns.Refresh();
				int count = Table.Columns.Count;
				SqlColumnInformation[] colsinfo = new SqlColumnInformation[count];
				for (int i = 0; i < count; i++)
				{
					if (Table.Columns[i].ColumnInformation.Name != name1)
						colsinfo[i] = (SqlColumnInformation)Table.Columns[i].ColumnInformation.Clone();
					else
						colsinfo[i] = value;
				}
				SqlTable t = null;
				// The old table is renamed first so the new table can be created under the
				// original name.
				Table.Name = name2;
				try
				{
					Table.Database.Tables.Refresh();
					t = (SqlTable)Table.Database.Tables.Add(tableName, colsinfo);
				}
				catch
				{
					// On failure, any new table with the original name is dropped and the old
					// table gets its name back.
					exist1 = Table.Database.Tables[tableName] == null;
					if (exist1 == false)
						Table.Database.Tables[tableName].Remove();
					Table.Database.Tables[name2].Name = tableName;
					throw;
				}
				Table.Database.Tables[name2].Remove();
				Table.smoObject = t.smoObject;
				Table.m_strName = tableName;
				Table.Columns.Refresh();
				// This column now stands for the changed column of the new table.
				SqlColumn changed = Table.Columns[Array.IndexOf(colsinfo, value)];
				info = changed.info;
				ColumnName = changed.ColumnName;
				ColumnHandle = changed.ColumnHandle;
				t.Columns.Refresh();
				t.Database.Tables.Refresh();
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
