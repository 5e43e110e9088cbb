using System;
using System.Data;
using System.IO;
using MySqlConnector;
using Sytavex.SqlAdmin;
using Xunit;

namespace Sytavex.Tests
{
    public class SqlBackupTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sytavex" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void ConnectionPartsComeFromTheConfiguredString()
        {
            SqlGetConnect connect = new SqlGetConnect();
            Assert.Equal("localhost", connect.SytavexSqlServer());
            Assert.Equal("sytavex", connect.SytavexSqluid());
            Assert.Equal("sytavex", connect.SytavexSqlpwd());
            Assert.Equal("sytavex_test", connect.SytavexSqlDatabase());
        }

        [Fact]
        public void RestoreGivesBackTheDatabaseAndEndsOnlyTheSessionsOnIt()
        {
            using (TestDatabase test = new TestDatabase())
            {
                SqlGetConnect connect = TestDatabase.Connect;
                SqlBackup backup = new SqlBackup(connect.SytavexSqlServer(), connect.SytavexSqluid(), connect.SytavexSqlpwd(), test.Name);
                test.Database.Query("CREATE TABLE [kept] ([a] int); INSERT INTO [kept] VALUES (42)");
                backup.CreateDir(folder);
                string file = Path.Combine(folder, test.Name + "." + SqlBackup.GetBakFileType());
                Assert.True(backup.BackUpDB(file));
                test.Database.Query("CREATE TABLE [added] ([a] int)");

                // A second call on a folder that already exists must not throw.
                using (MySqlConnection on = TestDatabase.Open(database: test.Name))
                using (MySqlConnection other = TestDatabase.Open())
                {
                    Assert.True(backup.RestoreDB(file));
                    Assert.ThrowsAny<Exception>(() => new MySqlCommand("SELECT 1", on).ExecuteScalar());
                    Assert.Equal(1, Convert.ToInt32(new MySqlCommand("SELECT 1", other).ExecuteScalar()));
                }

                DataTable tables = test.Database.Query("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = '" + test.Name + "'")[0];
                Assert.Equal(new object[] { "kept" }, new object[] { tables.Rows[0][0] });
                Assert.Equal(1, tables.Rows.Count);
                Assert.Equal(42, test.Database.Query("SELECT [a] FROM [kept]")[0].Rows[0][0]);
            }
        }

        [Fact]
        public void BackupFilesAreListedNamedAndDeleted()
        {
            SqlBackup backup = new SqlBackup();
            backup.CreateDir(folder);
            backup.CreateDir(folder);
            string older = Path.Combine(folder, "abcd.bak"), newer = Path.Combine(folder, "a.bak");
            // 1048576 bytes are listed as 1.000MB, and the empty file as 0.000MB.
            File.WriteAllBytes(older, new byte[1048576]);
            File.WriteAllBytes(newer, new byte[0]);
            // This file has another extension, so the bak filter leaves it out.
            File.WriteAllText(Path.Combine(folder, "c.txt"), "");
            File.SetLastWriteTime(older, new DateTime(2020, 1, 2, 15, 4, 5));
            File.SetLastWriteTime(newer, new DateTime(2021, 1, 2, 3, 4, 5));

            DataTable list = backup.GetBakFileList("/bak", folder, "bak");
            Assert.Equal(2, list.Rows.Count);
            // The expected order puts the older file first, although a.bak comes first by name.
            Assert.Equal(new object[] { "abcd.bak", "1.000MB", "2020-01-02 15:04:05", "/bak", ".bak" }, list.Rows[0].ItemArray);
            Assert.Equal(new object[] { "a.bak", "0.000MB", "2021-01-02 03:04:05", "/bak", ".bak" }, list.Rows[1].ItemArray);

            // The names are full paths without the extension; they are sorted so the check does
            // not depend on the order they come back in.
            string[] names = backup.GetAllDBBak(folder);
            Array.Sort(names);
            Assert.Equal(new[] { Path.Combine(folder, "a"), Path.Combine(folder, "abcd") }, names);

            Assert.True(backup.DeleteDBBak(older));
            Assert.False(File.Exists(older));
            // Deleting a file that is already gone gives false.
            Assert.False(backup.DeleteDBBak(older));
        }

        [Fact]
        public void BackupFolderAndTypeComeFromTheSettings()
        {
            Assert.Equal("/tmp/sytavex_bak", SqlBackup.GetBakFileDir());
            Assert.Equal("bak", SqlBackup.GetBakFileType());
        }
    }
}
