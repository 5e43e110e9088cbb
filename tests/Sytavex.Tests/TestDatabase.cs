/*
 * Creates a uniquely named MySQL database for one test and drops it on Dispose. Credentials from
 * SqlGetConnect serve both the raw admin connections and the SqlDatabase under test.
 */
using System;
using MySqlConnector;
using Sytavex.SqlAdmin;

namespace Sytavex.Tests
{
    /// <summary>A new database on the configured server, dropped again on Dispose.</summary>
    public class TestDatabase : IDisposable
    {
        internal static readonly SqlGetConnect Connect = new SqlGetConnect();
        public readonly string Name;
        public readonly SqlDatabase Database;

        public TestDatabase(string name = null)
        {
            // Without a name, "sytavex_" plus the first 12 hex digits of a new GUID keeps each
            // instance's database apart.
            Name = name ?? "sytavex_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // Dropping first lets an explicit name be reused even if an earlier run left that
            // database behind.
            Execute("DROP DATABASE IF EXISTS `" + Name + "`; CREATE DATABASE `" + Name + "`");
            Database = new SqlDatabase(Connect.SytavexSqlServer(), Connect.SytavexSqluid(), Connect.SytavexSqlpwd(), Name);
        }

        internal static MySqlConnection Open(string user = null, string password = null, string database = "")
        {
            // An empty Database connects without selecting a schema, so the connection works
            // before the test database exists and while it is being dropped.
            MySqlConnection connection = new MySqlConnection(new MySqlConnectionStringBuilder
            {
                Server = Connect.SytavexSqlServer(),
                UserID = user ?? Connect.SytavexSqluid(),
                Password = password ?? Connect.SytavexSqlpwd(),
                Database = database,
                Pooling = false,
            }.ConnectionString);
            connection.Open();
            return connection;
        }

        internal static void Execute(string sql)
        {
            using (MySqlConnection connection = Open())
                new MySqlCommand(sql, connection).ExecuteNonQuery();
        }

        public void Dispose()
        {
            Execute("DROP DATABASE IF EXISTS `" + Name + "`");
        }
    }
}
