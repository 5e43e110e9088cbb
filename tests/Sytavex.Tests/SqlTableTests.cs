/*
 * Exercises SqlTable and SqlColumn against a fresh database per test: xUnit makes a new class
 * instance for each fact, so the field's TestDatabase is created per test and dropped in Dispose.
 * Tables are built through the Column and Table helpers. The tests then check schema and data
 * scripts, renaming, row counts, and column removal or change. They also check that a failed
 * change leaves key, default, type and name as they were.
 */
using System;
using Sytavex.SqlAdmin;
using Xunit;

namespace Sytavex.Tests
{
    public class SqlTableTests : IDisposable
    {
        private readonly TestDatabase test = new TestDatabase();

        public void Dispose()
        {
            test.Dispose();
        }

        private static SqlColumnInformation Column(string name, string type, int size = 0, bool key = false, bool identity = false, string defaultText = null)
        {
            // Key columns are made non-nullable, and all other columns allow nulls.
            return new SqlColumnInformation { Name = name, DataType = type, Size = size, AllowNulls = !key, Key = key, Identity = identity, Default = defaultText };
        }

        private SqlTable Table(string name, params SqlColumnInformation[] columns)
        {
            return test.Database.Tables.Add(name, columns);
        }

        [Fact]
        public void ScriptSchemaMakesTheTableAgainAndDropsItFirstWhenAsked()
        {
            SqlTable table = Table("t", Column("id", "int", key: true, identity: true), Column("name", "nvarchar", 20));
            string create = table.ScriptSchema(SqlScriptType.Create);
            Assert.StartsWith("CREATE TABLE `t` (", create);
            Assert.DoesNotContain("DROP", create);
            string script = table.ScriptSchema(SqlScriptType.Create | SqlScriptType.Drop);
            // The drop comes before the create, so the script runs on a database that still holds
            // t. The refresh then shows the recreated columns in their order.
            Assert.StartsWith("DROP TABLE IF EXISTS `t`;\r\nCREATE TABLE `t` (", script);
            test.Database.Query(script);
            test.Database.Tables.Refresh();
            Assert.Equal(new[] { "id", "name" }, Names(test.Database.Tables["t"]));
        }

        private static string[] Names(SqlTable table)
        {
            SqlColumnCollection columns = table.Columns;
            string[] names = new string[columns.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = columns[i].ColumnInformation.Name;
            return names;
        }

        [Fact]
        public void ScriptDataWritesEachRowAsAnInsert()
        {
            SqlTable table = Table("t", Column("id", "int", key: true, identity: true), Column("name", "varchar", 20), Column("flag", "bit"), Column("data", "varbinary", 4));
            test.Database.Query("INSERT INTO [t] ([name], [flag], [data]) VALUES ('O''Brien', 1, 0x01FF), (NULL, 0, NULL)");
            // The identity column is scripted too, inside IDENTITY_INSERT ON and OFF. The quote in
            // O'Brien is doubled, bit becomes 1 or 0, binary is written as 0x hex, and nulls as
            // NULL.
            Assert.Equal(
                "SET IDENTITY_INSERT [t] ON\r\n" +
                "INSERT INTO [t] ([id], [name], [flag], [data])\r\nVALUES (1, 'O''Brien', 1, 0x01FF)\r\n" +
                "INSERT INTO [t] ([id], [name], [flag], [data])\r\nVALUES (2, NULL, 0, NULL)\r\n" +
                "SET IDENTITY_INSERT [t] OFF\r\n",
                table.ScriptData(SqlScriptType.Create));
        }

        [Fact]
        public void TableIsRenamedCountedAndRemoved()
        {
            SqlTable table = Table("t", Column("a", "int"));
            test.Database.Query("INSERT INTO [t] VALUES (1), (2)");
            table.Name = "u";
            // Refreshing before the lookups makes them see the renamed table. Rows reports the two
            // inserted rows.
            test.Database.Tables.Refresh();
            Assert.Null(test.Database.Tables["t"]);
            Assert.Equal(2, test.Database.Tables["u"].Rows);
            table.Remove();
            test.Database.Tables.Refresh();
            Assert.Null(test.Database.Tables["u"]);
        }

        [Fact]
        public void RemovingAKeyColumnDropsTheKey()
        {
            SqlTable table = Table("t", Column("a", "int", key: true, identity: true), Column("b", "int", defaultText: "5"));
            // Removing the identity key column leaves b with its default, and the schema script no
            // longer has a primary key.
            table.Columns[0].Remove();
            Assert.Equal(new[] { "b" }, Names(table));
            Assert.Equal("5", table.Columns[0].ColumnInformation.Default);
            Assert.DoesNotContain("PRIMARY KEY", table.ScriptSchema(SqlScriptType.Create));
        }

        [Fact]
        public void FailedDropPutsTheKeyAndDefaultBack()
        {
            SqlTable table = Table("t", Column("a", "int", key: true, defaultText: "7"));
            // Remove on the sole column must throw, and the column must still be a key with
            // default 7 afterwards.
            Assert.ThrowsAny<Exception>(() => table.Columns[0].Remove());
            SqlColumnInformation info = table.Columns[0].ColumnInformation;
            Assert.True(info.Key);
            Assert.Equal("7", info.Default);
        }

        [Fact]
        public void ColumnChangesOnAnEmptyTableAndTheTableKeepsItsName()
        {
            SqlTable table = Table("t", Column("a", "int", key: true), Column("b", "varchar", 10));
            SqlColumn column = table.Columns[1];
            // Widening b on an empty table must read back as varchar(50) through both the
            // collection and the held SqlColumn, with the key on a still set.
            column.ColumnInformation = Column("b", "varchar", 50);
            Assert.Equal("t", table.Name);
            Assert.Equal("varchar(50)", table.Columns[1].ColumnInformation.DataType);
            Assert.Equal("varchar(50)", column.ColumnInformation.DataType);
            Assert.True(table.Columns[0].ColumnInformation.Key);
            test.Database.Query("INSERT INTO [t] VALUES (1, 'x')");
            Assert.Contains("INSERT INTO [t] ([a], [b])", table.ScriptData(SqlScriptType.Create));
            // After a refresh the table is found under t and not under the other name asserted
            // here.
            test.Database.Tables.Refresh();
            Assert.NotNull(test.Database.Tables["t"]);
            Assert.Null(test.Database.Tables["2352t"]);
            // The SqlColumn held from before the change can still be used to remove the column.
            column.Remove();
            Assert.Equal(new[] { "a" }, Names(table));
        }

        [Fact]
        public void ColumnChangeIsRefusedOnATableWithRows()
        {
            SqlTable table = Table("t", Column("a", "int"), Column("b", "varchar", 10));
            test.Database.Query("INSERT INTO [t] VALUES (1, 'x')");
            // With a row present the change must throw and leave the type, row count and table
            // name unchanged.
            Assert.ThrowsAny<Exception>(() => table.Columns[1].ColumnInformation = Column("b", "varchar", 50));
            Assert.Equal("varchar(10)", table.Columns[1].ColumnInformation.DataType);
            Assert.Equal(1, table.Rows);
            Assert.Equal("t", table.Name);
        }
    }
}
