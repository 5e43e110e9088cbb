/*
 * SqlTable wraps a SQLDMO table object together with a cached name, owner, table type and creation
 * date. ScriptData reads every row through the owning database's Query method and turns each one
 * into an INSERT statement. ScriptSchema maps SqlScriptType flags onto DMO script flags and
 * returns the script that DMO produces. The constructor leaves ownerDatabase and dmoTable null, so
 * other code in the assembly must assign them before Database, ScriptData, ScriptSchema, Remove,
 * Rows or the Name setter are used.
 */
using System;
using System.Data;
using System.Text;

namespace Sytavex.SqlAdmin
{
	/// <summary>
	/// Provides an object representing a table in the database.
	/// </summary>
	public class SqlTable
	{
		#region Member variables

		private DateTime		m_CreateDate;
		/// <summary>
		/// Null after construction; Database returns it, and ScriptData runs its SELECT through it.
		/// </summary>
		internal SqlDatabase	ownerDatabase;
		/// <summary>
		/// DMO object that Remove, ScriptSchema, Rows and the Name setter call through; null until
		/// assigned from inside the assembly.
		/// </summary>
		internal SQLDMO.ITable	dmoTable;
		internal string			m_strName;
		private string			m_strOwner;
		private SqlObjectType	m_TableType;

		#endregion	//	Member variables

		#region Script flags

		/// <summary>
		/// ScriptSchema ORs together the constants whose SqlScriptType flags are set and passes the
		/// result to DMO as the script type.
		/// </summary>
		private const int		ScriptFlagCreate		= 516;
		private const int		ScriptFlagDefaults		= 570425344;
		private const int		ScriptFlagPrimaryKey	= 805306368;
		private const int		ScriptFlagChecks		= 553648128;
		private const int		ScriptFlagForeignKeys	= 134217728;
		private const int		ScriptFlagUniqueKeys	= 67108864;
		private const int		ScriptFlagIndexes		= 65536;
		private const int		ScriptFlagDrop			= 1;
		private const int		ScriptFlagHeaders		= 131072;

		#endregion	//	Script flags

		#region Constructors/Dispose

		/// <summary>
		/// Initializes a new instance of the SqlTable class.
		/// </summary>
		/// <param name="name" type="String">Name of table.</param>
		/// <param name="owner" type="String">Owner of table.</param>
		/// <param name="tableType" type="SqlObjectType">Table type.</param>
		/// <param name="createDate" type="DateTime">Create date.</param>
		internal SqlTable(string name, string owner, SqlObjectType tableType, DateTime createDate)
		{
			ownerDatabase = null;
			dmoTable = null;
			m_CreateDate = createDate;
			m_strName = name;
			m_strOwner = owner;
			m_TableType = tableType;
		}

		#endregion	//	Constructors/Dispose

		#region Public members

		public void Remove()
		{
			dmoTable.Remove();
		}

		public string ScriptData(SqlScriptType scriptType)
		{
			System.Data.DataTable	pTable;
			StringBuilder			strBuilder;
			bool					bIdentity;
			string[]				strValues;
			string					strFields;
			string					strValue;
			object[]				row;
			Type					t;
			byte[]					b;

			// Doubling each closing bracket keeps the name inside one bracketed identifier; only
			// the first table of the result is used.
			pTable = Database.Query("SELECT * FROM [" + m_strName.Replace("]", "]]") + "]")[0];

			strBuilder = new StringBuilder();

			if ((scriptType & SqlScriptType.Comments) == SqlScriptType.Comments)
			{
				strBuilder.Append(String.Format(Localization.ResourceLookup.GetString("TableDataScriptHeader") + "\r\n", m_strName));
			}

			bIdentity = false;

			// The field list comes from Columns, each name bracketed, and finding any identity
			// column switches on the IDENTITY_INSERT wrapping.
			strValues = new string[Columns.Count];

			for (int j = 0; j < Columns.Count; ++j)
			{
				strValues[j] = "[" + Columns[j].ColumnInformation.Name + "]";

				if (Columns[j].ColumnInformation.Identity)
					bIdentity = true;
			}

			strFields = string.Join(", ", strValues);

			// IDENTITY_INSERT ON allows explicit values in the identity column; it is switched OFF
			// again only after every row has been written.
			if (bIdentity)
			{
				strBuilder.Append("SET IDENTITY_INSERT [" + Name + "] ON\r\n");
			}

			for (int i = 0; i < pTable.Rows.Count; ++i)
			{
				row = pTable.Rows[i].ItemArray;

				strBuilder.Append(String.Format("INSERT INTO [{0}] ({1})\r\nVALUES (", m_strName, strFields));

				for (int j = 0; j < row.Length; ++j)
				{
					if (j > 0)
						strBuilder.Append(", ");

					// The literal form is chosen by the column's .NET type from the DataTable, not
					// by the SQL type.
					t = pTable.Columns[j].DataType;

					if (pTable.Rows[i].IsNull(j))
					{
						strValue = "NULL";
					}
					else if (t != typeof(byte[]) &&
						t != typeof(bool) &&
						t != typeof(byte) &&
						t != typeof(short) &&
						t != typeof(int) &&
						t != typeof(long))
					{
						// Any type outside the listed ones, such as strings or dates, is quoted
						// with embedded quotes doubled, so O'Brien becomes 'O''Brien'.
						strValue = "'" + row[j].ToString().Replace("'", "''") + "'";
					}
					else if (t == typeof(bool))
					{
						// Boolean ToString gives True or False, which becomes 1 or 0.
						strValue = row[j].ToString().Replace("'", "''").Replace("False", "0").Replace("True", "1");
					}
					else if (t == typeof(byte[]))
					{
						// Binary values become a hex literal, so the bytes 0A and FF give 0x0AFF.
						strValue = "0x";
						b = (byte[])row[j];

						for (int k = 0; k < b.Length; ++k)
							strValue += b[k].ToString("X2");
					}
					else
					{
						// Integer types are written bare, so 42 stays 42.
						strValue = row[j].ToString().Replace("'", "''");
					}

					strBuilder.Append(strValue);
				}

				// Each statement is closed by a parenthesis and a line break, with no other
				// separator between rows.
				strBuilder.Append(")\r\n");
			}

			if (bIdentity)
			{
				strBuilder.Append("SET IDENTITY_INSERT [" + Name + "] OFF\r\n");
			}

			return strBuilder.ToString();
		}

		public string ScriptSchema(SqlScriptType scriptType)
		{
			int		nFlags;

			nFlags = 0;

			if ((scriptType & SqlScriptType.Create) == SqlScriptType.Create)
			{
				nFlags |= ScriptFlagCreate;
			}

			if ((scriptType & SqlScriptType.Defaults) == SqlScriptType.Defaults)
			{
				nFlags |= ScriptFlagDefaults;
			}

			if ((scriptType & SqlScriptType.PrimaryKey) == SqlScriptType.PrimaryKey)
			{
				nFlags |= ScriptFlagPrimaryKey;
			}

			if ((scriptType & SqlScriptType.Checks) == SqlScriptType.Checks)
			{
				nFlags |= ScriptFlagChecks;
			}

			if ((scriptType & SqlScriptType.ForeignKeys) == SqlScriptType.ForeignKeys)
			{
				nFlags |= ScriptFlagForeignKeys;
			}

			if ((scriptType & SqlScriptType.UniqueKeys) == SqlScriptType.UniqueKeys)
			{
				nFlags |= ScriptFlagUniqueKeys;
			}

			if ((scriptType & SqlScriptType.Indexes) == SqlScriptType.Indexes)
			{
				nFlags |= ScriptFlagIndexes;
			}

			if ((scriptType & SqlScriptType.Drop) == SqlScriptType.Drop)
			{
				nFlags |= ScriptFlagDrop;
			}

			if ((scriptType & SqlScriptType.Comments) == SqlScriptType.Comments)
			{
				nFlags |= ScriptFlagHeaders;
			}

			// Only the combined flags vary; the remaining arguments are always null, null and 0.
			return dmoTable.Script(nFlags, null, null, 0);
		}

		public SqlColumnCollection Columns
		{
			get
			{
				SqlColumnCollection scc;

				// Every get builds and refreshes a new collection, so each Columns access in
				// ScriptData's loops reloads the columns.
				scc = new SqlColumnCollection(this);
				scc.Refresh();

				return scc;
			}
		}

		public	DateTime	CreateDate
		{
			get
			{
				return m_CreateDate;
			}
		}

		public SqlDatabase Database
		{
			get
			{
				return ownerDatabase;
			}
		}

		public	string	Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				// DMO is renamed first, so if SetName throws, the cached name keeps its old value.
				dmoTable.SetName(value);
				m_strName = value;
			}
		}

		public	string	Owner
		{
			get
			{
				return m_strOwner;
			}
		}

		public	int	Rows
		{
			get
			{
				// Rows is not cached; each read asks DMO again.
				return dmoTable.GetRows();
			}
		}

		public	SqlObjectType	TableType
		{
			get
			{
				return m_TableType;
			}
		}

		#endregion	//	Public members
	}
}
