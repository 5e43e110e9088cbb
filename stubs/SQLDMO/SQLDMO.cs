/*
 * Stand-in for SQL-DMO, the COM client library of SQL Server, which can't be had here. Written
 * from the calls Sytavex.SqlAdmin makes; it does the work on MariaDB through MySqlConnector, and
 * writes and reads backup files with MySqlBackup.NET. Statements the caller writes run in sql_mode
 * MSSQL, where MariaDB reads T-SQL's [bracket] names.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlConnector;

namespace SQLDMO
{
    public enum SQLDMO_BACKUP_TYPE { SQLDMOBackup_Database = 0 }

    public enum SQLDMO_RESTORE_TYPE { SQLDMORestore_Database = 0 }

    [Flags]
    public enum SQLDMO_SCRIPT_TYPE { SQLDMOScript_Drops = 1, SQLDMOScript_Default = 4, SQLDMOScript_IncludeHeaders = 131072 }

    public enum SQLDMO_SCRIPT2_TYPE { SQLDMOScript2_Default = 0 }

    /// <summary>A login on a server, from Connect to Close.</summary>
    public class SQLServer
    {
        private string connectionString;
        private MySqlConnection connection;

        public void Connect(string ServerName, string Login, string Password)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = ServerName;
            builder.UserID = Login;
            builder.Password = Password;
            builder.AllowUserVariables = true;
            connectionString = builder.ConnectionString;
            connection = Open(null);
        }

        public void Close()
        {
            if (connection != null)
                connection.Close();
            connection = null;
        }

        /// <summary>The server's sessions, with columns spid, loginame and dbname.</summary>
        public QueryResults EnumProcesses(int Who)
        {
            // Who is ignored and every session on the server is listed, unlike SQL-DMO, where Who
            // narrows the list to one login or process.
            return new QueryResults(Select(connection, "SELECT ID AS spid, USER AS loginame, DB AS dbname FROM information_schema.PROCESSLIST ORDER BY ID"));
        }

        public void KillProcess(int ProcessID)
        {
            Execute(connection, "KILL CONNECTION @p0", ProcessID);
        }

        public Database GetDatabase(string name)
        {
            return new Database(this, name);
        }

        /// <summary>A new connection of this login, on the given database (none when null).</summary>
        internal MySqlConnection Open(string database, bool mssql = false)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(connectionString);
            builder.Database = database ?? "";
            MySqlConnection result = new MySqlConnection(builder.ConnectionString);
            result.Open();
            if (mssql)
                Execute(result, "SET SESSION sql_mode = 'MSSQL'");
            return result;
        }

        internal static string Quote(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        /// <summary>Runs sql, with values as the parameters @p0, @p1 and on.</summary>
        internal static int Execute(MySqlConnection connection, string sql, params object[] values)
        {
            using (MySqlCommand command = Command(connection, sql, values))
                return command.ExecuteNonQuery();
        }

        internal static DataTable Select(MySqlConnection connection, string sql, params object[] values)
        {
            DataTable table = new DataTable();
            using (MySqlCommand command = Command(connection, sql, values))
                new MySqlDataAdapter(command).Fill(table);
            return table;
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]);
            return command;
        }
    }

    /// <summary>The class name that SQL-DMO's interop gives the creatable server object.</summary>
    public class SQLServerClass : SQLServer
    {
    }

    /// <summary>A result table whose rows and columns are numbered from 1.</summary>
    public class QueryResults
    {
        private readonly DataTable table;

        internal QueryResults(DataTable table)
        {
            this.table = table;
        }

        public int Columns => table.Columns.Count;

        public int Rows => table.Rows.Count;

        public string get_ColumnName(int Column)
        {
            return table.Columns[Column - 1].ColumnName;
        }

        public int GetColumnLong(int Row, int Column)
        {
            return Convert.ToInt32(table.Rows[Row - 1][Column - 1]);
        }

        public string GetColumnString(int Row, int Column)
        {
            return Convert.ToString(table.Rows[Row - 1][Column - 1]);
        }
    }

    public class Backup
    {
        public SQLDMO_BACKUP_TYPE Action { get; set; }
        public bool Initialize { get; set; }
        public string Database { get; set; }
        public string Files { get; set; }

        public void SQLBackup(SQLServer SQLServer)
        {
            // With Initialize unset, an existing file makes this throw, unlike SQL-DMO, which
            // appends the new backup set to the file. Action is ignored and the whole database is
            // always exported.
            if (!Initialize && File.Exists(Files))
                throw new IOException("The backup file " + Files + " exists and Initialize is not set.");
            using (MySqlConnection connection = SQLServer.Open(Database))
            using (MySqlCommand command = connection.CreateCommand())
            using (MySqlBackup backup = new MySqlBackup(command))
                backup.ExportToFile(Files);
        }
    }

    public class BackupClass : Backup
    {
    }

    public class Restore
    {
        public SQLDMO_RESTORE_TYPE Action { get; set; }
        public string Files { get; set; }
        public string Database { get; set; }
        public int FileNumber { get; set; }
        public bool ReplaceDatabase { get; set; }

        public void SQLRestore(SQLServer SQLServer)
        {
            // FileNumber is ignored, unlike SQL-DMO, where it picks one backup set out of a file
            // holding several.
            using (MySqlConnection connection = SQLServer.Open(null))
            {
                if (ReplaceDatabase)
                    SQLServer.Execute(connection, "DROP DATABASE IF EXISTS " + SQLServer.Quote(Database));
                SQLServer.Execute(connection, "CREATE DATABASE " + SQLServer.Quote(Database));
                connection.ChangeDatabase(Database);
                using (MySqlCommand command = connection.CreateCommand())
                using (MySqlBackup backup = new MySqlBackup(command))
                    backup.ImportFromFile(Files);
            }
        }
    }

    public class RestoreClass : Restore
    {
    }

    /// <summary>One database of a login: its tables, stored procedures and queries.</summary>
    public class Database
    {
        internal readonly SQLServer Server;
        public readonly string Name;

        internal Database(SQLServer server, string name)
        {
            Server = server;
            Name = name;
        }

        internal MySqlConnection Open(bool mssql = false)
        {
            return Server.Open(Name, mssql);
        }

        /// <summary>Runs sql in sql_mode MSSQL and gives one table per result set.</summary>
        public DataTable[] ExecuteWithResults(string sql)
        {
            DataSet results = new DataSet();
            using (MySqlConnection connection = Open(true))
                new MySqlDataAdapter(sql, connection).Fill(results);
            return results.Tables.Cast<DataTable>().ToArray();
        }

        public Table[] Tables()
        {
            // Only base tables of this schema are listed, so no system tables appear, unlike
            // SQL-DMO's Tables collection.
            using (MySqlConnection connection = Open())
                return SQLServer.Select(connection, "SELECT TABLE_NAME, TABLE_SCHEMA, CREATE_TIME FROM information_schema.TABLES WHERE TABLE_SCHEMA = @p0 AND TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_NAME", Name)
                    .Rows.Cast<DataRow>().Select(r => new Table(this, (string)r[0], (string)r[1], r.IsNull(2) ? DateTime.MinValue : (DateTime)r[2])).ToArray();
        }

        /// <summary>Creates a table; the columns' InPrimaryKey make its primary key.</summary>
        public Table CreateTable(string name, Column[] columns)
        {
            string[] parts = columns.Select(c => c.Definition()).ToArray();
            string[] key = columns.Where(c => c.InPrimaryKey).Select(c => SQLServer.Quote(c.Name)).ToArray();
            if (key.Length > 0)
                parts = parts.Concat(new[] { "PRIMARY KEY (" + string.Join(", ", key) + ")" }).ToArray();
            using (MySqlConnection connection = Open())
                SQLServer.Execute(connection, "CREATE TABLE " + SQLServer.Quote(name) + " (" + string.Join(", ", parts) + ")");
            return Tables().First(t => t.Name == name);
        }

        public StoredProcedure[] StoredProcedures()
        {
            using (MySqlConnection connection = Open())
                return SQLServer.Select(connection, "SELECT ROUTINE_NAME, DEFINER, CREATED FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = @p0 AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ROUTINE_NAME", Name)
                    .Rows.Cast<DataRow>().Select(r => new StoredProcedure(this, (string)r[0], (string)r[1], (DateTime)r[2])).ToArray();
        }
    }

    public class StoredProcedure
    {
        private readonly Database database;
        public readonly string Name;
        public readonly string Owner;
        public readonly DateTime CreateDate;

        internal StoredProcedure(Database database, string name, string owner, DateTime createDate)
        {
            this.database = database;
            Name = name;
            Owner = owner;
            CreateDate = createDate;
        }

        /// <summary>The CREATE PROCEDURE text; a new text makes the procedure again from it.</summary>
        public string Text
        {
            get
            {
                using (MySqlConnection connection = database.Open())
                    return (string)SQLServer.Select(connection, "SHOW CREATE PROCEDURE " + SQLServer.Quote(Name)).Rows[0]["Create Procedure"];
            }
            set
            {
                string old = Text;
                using (MySqlConnection connection = database.Open(true))
                {
                    Remove();
                    try
                    {
                        SQLServer.Execute(connection, value);
                    }
                    catch
                    {
                        SQLServer.Execute(connection, old);
                        throw;
                    }
                }
            }
        }

        public string Script(SQLDMO_SCRIPT_TYPE ScriptType, object ScriptFilePath, SQLDMO_SCRIPT2_TYPE Script2Type)
        {
            // ScriptFilePath and Script2Type are ignored, unlike SQL-DMO, which also writes the
            // script to the file when a path is given.
            return Table.Script(ScriptType, "Stored Procedure", "PROCEDURE", Name, () => Text);
        }

        public void Remove()
        {
            using (MySqlConnection connection = database.Open())
                SQLServer.Execute(connection, "DROP PROCEDURE " + SQLServer.Quote(Name));
        }
    }
}
