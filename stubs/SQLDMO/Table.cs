/*
 * Stand-in for SQL-DMO's table, column, default and key objects (part of the SQL-DMO stand-in,
 * see SQLDMO.cs), with the interfaces that Sytavex.SqlAdmin reaches them through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;

namespace SQLDMO
{
    /// <summary>A table.</summary>
    public interface ITable
    {
        void Remove();
        string Script(int flags, object scriptFilePath, object newName, int script2Type);
        void SetName(string name);
        int GetRows();
        IKeys GetKeys();
        Column[] GetColumns();
    }

    /// <summary>A column of a table.</summary>
    public interface IColumn
    {
        IDefault GetDefault();
        void Remove();
    }

    /// <summary>A column's default.</summary>
    public interface IDefault
    {
        string GetText();
        void Remove();
        void Create(string text);
    }

    /// <summary>A table's keys, numbered from 1.</summary>
    public interface IKeys
    {
        int GetCount();
        IKey Item(object index);
        void Remove(object index);
        void Add(IKey key);
    }

    /// <summary>A key: its kind (1 the primary key, 2 a unique key) and its columns.</summary>
    public interface IKey
    {
        int GetKind();
        void SetKind(int kind);
        IKeyColumns GetKeyColumns();
    }

    /// <summary>A key's column names, numbered from 1.</summary>
    public interface IKeyColumns
    {
        int GetCount();
        string Item(object index);
        void Add(string name);
    }

    public class Key : IKey, IKeyColumns
    {
        internal string Name;
        private int kind;
        private readonly List<string> columns = new List<string>();

        public int GetKind() => kind;
        public void SetKind(int kind) => this.kind = kind;
        public IKeyColumns GetKeyColumns() => this;
        public int GetCount() => columns.Count;
        public string Item(object index) => columns[Convert.ToInt32(index) - 1];
        public void Add(string name) => columns.Add(name);
    }

    public class Table : ITable, IKeys
    {
        private readonly Database database;
        public string Name { get; private set; }
        public readonly string Owner;
        public readonly DateTime CreateDate;
        private List<Key> keys;

        internal Table(Database database, string name, string owner, DateTime createDate)
        {
            this.database = database;
            Name = name;
            Owner = owner;
            CreateDate = createDate;
        }

        internal void Alter(string change)
        {
            using (MySqlConnection connection = database.Open())
                SQLServer.Execute(connection, "ALTER TABLE " + SQLServer.Quote(Name) + " " + change);
        }

        public void Remove()
        {
            using (MySqlConnection connection = database.Open())
                SQLServer.Execute(connection, "DROP TABLE " + SQLServer.Quote(Name));
        }

        public void SetName(string name)
        {
            using (MySqlConnection connection = database.Open())
                SQLServer.Execute(connection, "RENAME TABLE " + SQLServer.Quote(Name) + " TO " + SQLServer.Quote(name));
            Name = name;
        }

        public int GetRows()
        {
            using (MySqlConnection connection = database.Open())
                return Convert.ToInt32(SQLServer.Select(connection, "SELECT COUNT(*) FROM " + SQLServer.Quote(Name)).Rows[0][0]);
        }

        /// <summary>
        /// This stub ignores the file path, new name and second script type, and takes the create
        /// text from MariaDB's SHOW CREATE TABLE. SQL-DMO, by contrast, scripts Transact-SQL for
        /// SQL Server and writes it to the file when a path is given.
        /// </summary>
        public string Script(int flags, object scriptFilePath, object newName, int script2Type)
        {
            return Script((SQLDMO_SCRIPT_TYPE)flags, "Table", "TABLE", Name, () =>
            {
                using (MySqlConnection connection = database.Open())
                    return (string)SQLServer.Select(connection, "SHOW CREATE TABLE " + SQLServer.Quote(Name)).Rows[0][1];
            });
        }

        /// <summary>A header comment, a DROP statement and the create text, as the flags ask.</summary>
        internal static string Script(SQLDMO_SCRIPT_TYPE flags, string kind, string keyword, string name, Func<string> create)
        {
            string script = "";
            if (flags.HasFlag(SQLDMO_SCRIPT_TYPE.SQLDMOScript_IncludeHeaders))
                script += "/****** Object:  " + kind + " " + name + "    Script Date: " + DateTime.Now + " ******/\r\n";
            if (flags.HasFlag(SQLDMO_SCRIPT_TYPE.SQLDMOScript_Drops))
                script += "DROP " + keyword + " IF EXISTS " + SQLServer.Quote(name) + ";\r\n";
            if (flags.HasFlag(SQLDMO_SCRIPT_TYPE.SQLDMOScript_Default))
                script += create() + ";\r\n";
            return script;
        }

        /// <summary>
        /// Datatype here is MariaDB's whole column type, such as varchar(50), with only tinyint(1)
        /// given back as bit. In SQL-DMO, Datatype holds the SQL Server type name alone and leaves
        /// the size to Length.
        /// </summary>
        public Column[] GetColumns()
        {
            using (MySqlConnection connection = database.Open())
                return SQLServer.Select(connection, "SELECT COLUMN_NAME, COLUMN_TYPE, CHARACTER_MAXIMUM_LENGTH, IS_NULLABLE, COLUMN_DEFAULT, EXTRA, COLUMN_KEY FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = @p0 AND TABLE_NAME = @p1 ORDER BY ORDINAL_POSITION", database.Name, Name)
                    .Rows.Cast<DataRow>().Select(r => new Column
                    {
                        table = this,
                        Name = (string)r[0],
                        Datatype = (string)r[1] == "tinyint(1)" ? "bit" : (string)r[1],
                        Length = r.IsNull(2) ? 0 : Convert.ToInt32(r[2]),
                        AllowNulls = (string)r[3] == "YES",
                        DefaultText = r.IsNull(4) ? null : (string)r[4],
                        Identity = ((string)r[5]).Contains("auto_increment"),
                        InPrimaryKey = (string)r[6] == "PRI",
                    }).ToArray();
        }

        /// <summary>
        /// Only unique indexes become keys in this stub, so foreign keys never appear, unlike
        /// SQL-DMO, whose Keys also lists a table's foreign keys.
        /// </summary>
        public IKeys GetKeys()
        {
            keys = new List<Key>();
            using (MySqlConnection connection = database.Open())
                foreach (DataRow r in SQLServer.Select(connection, "SELECT INDEX_NAME, COLUMN_NAME FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = @p0 AND TABLE_NAME = @p1 AND NON_UNIQUE = 0 ORDER BY INDEX_NAME <> 'PRIMARY', INDEX_NAME, SEQ_IN_INDEX", database.Name, Name).Rows)
                {
                    if (keys.Count == 0 || keys[keys.Count - 1].Name != (string)r[0])
                    {
                        keys.Add(new Key { Name = (string)r[0] });
                        keys[keys.Count - 1].SetKind((string)r[0] == "PRIMARY" ? 1 : 2);
                    }
                    keys[keys.Count - 1].Add((string)r[1]);
                }
            return this;
        }

        int IKeys.GetCount() => keys.Count;

        IKey IKeys.Item(object index) => keys[Convert.ToInt32(index) - 1];

        /// <summary>
        /// MariaDB keeps an identity column only while an index holds it, where SQL Server lets its
        /// key go: a plain index of this name takes the primary key's place, until the key is back.
        /// </summary>
        private const string IdentityIndex = "identity";

        void IKeys.Remove(object index)
        {
            Key key = keys[Convert.ToInt32(index) - 1];
            Column identity = key.GetKind() == 1 ? GetColumns().FirstOrDefault(c => c.Identity && c.InPrimaryKey) : null;
            Alter((key.GetKind() == 1 ? "DROP PRIMARY KEY" : "DROP INDEX " + SQLServer.Quote(key.Name))
                + (identity != null ? ", ADD INDEX " + SQLServer.Quote(IdentityIndex) + " (" + SQLServer.Quote(identity.Name) + ")" : ""));
            keys.Remove(key);
        }

        void IKeys.Add(IKey key)
        {
            IKeyColumns names = key.GetKeyColumns();
            string[] columns = Enumerable.Range(1, names.GetCount()).Select(i => SQLServer.Quote(names.Item(i))).ToArray();
            Alter("ADD " + (key.GetKind() == 1 ? "PRIMARY KEY" : "UNIQUE") + " (" + string.Join(", ", columns) + ")"
                + (key.GetKind() == 1 ? ", DROP INDEX IF EXISTS " + SQLServer.Quote(IdentityIndex) : ""));
        }
    }

    /// <summary>A column: a definition to create a table with, or one of a table's columns.</summary>
    public class Column : IColumn, IDefault
    {
        internal Table table;
        public string Name { get; set; }
        public string Datatype { get; set; }
        public int Length { get; set; }
        public bool AllowNulls { get; set; }
        public bool Identity { get; set; }
        public bool InPrimaryKey { get; set; }
        /// <summary>The default as SQL text, such as 'x' or 0; null for none.</summary>
        public string DefaultText { get; set; }

        /// <summary>SQL Server's type names that MariaDB lacks, and what stands for them.</summary>
        private static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "bit", "tinyint(1)" }, { "nvarchar", "varchar" }, { "nchar", "char" }, { "ntext", "longtext" },
            { "image", "longblob" }, { "money", "decimal(19,4)" }, { "smallmoney", "decimal(10,4)" },
            { "uniqueidentifier", "char(36)" }, { "smalldatetime", "datetime" }, { "datetime2", "datetime(6)" },
        };

        internal string Definition()
        {
            string type = types.ContainsKey(Datatype) ? types[Datatype] : Datatype;
            if (!type.Contains("(") && Length > 0)
                type += "(" + Length + ")";
            return SQLServer.Quote(Name) + " " + type + (AllowNulls ? " NULL" : " NOT NULL")
                + (DefaultText != null ? " DEFAULT " + DefaultText : "") + (Identity ? " AUTO_INCREMENT" : "");
        }

        public IDefault GetDefault() => this;

        string IDefault.GetText() => DefaultText;

        void IDefault.Remove()
        {
            table.Alter("ALTER COLUMN " + SQLServer.Quote(Name) + " DROP DEFAULT");
            DefaultText = null;
        }

        void IDefault.Create(string text)
        {
            if (text != null)
                table.Alter("ALTER COLUMN " + SQLServer.Quote(Name) + " SET DEFAULT " + text);
            DefaultText = text;
        }

        void IColumn.Remove()
        {
            table.Alter("DROP COLUMN " + SQLServer.Quote(Name));
        }
    }
}
