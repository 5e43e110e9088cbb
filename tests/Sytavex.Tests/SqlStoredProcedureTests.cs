/*
 * Runs one stored procedure through its whole life on a throwaway database. It is created by raw
 * query, then its text is read and replaced, it is scripted with and without comments and drop,
 * and finally it is removed.
 */
using Sytavex.SqlAdmin;
using Xunit;

namespace Sytavex.Tests
{
    public class SqlStoredProcedureTests
    {
        [Fact]
        public void ProcedureTextIsChangedScriptedAndRemoved()
        {
            using (TestDatabase test = new TestDatabase())
            {
                test.Database.Query("CREATE PROCEDURE [p]() SELECT 1 AS [one]");
                SqlStoredProcedure procedure = test.Database.StoredProcedures["p"];
                Assert.Contains("SELECT 1 AS [one]", procedure.Text);

                // Setting Text redefines the procedure on the server, so calling it now returns 2
                // instead of 1.
                procedure.Text = "CREATE PROCEDURE [p]() SELECT 2 AS [two]";
                Assert.Equal(2, test.Database.Query("CALL [p]")[0].Rows[0][0]);

                string script = procedure.Script(SqlScriptType.Create | SqlScriptType.Drop | SqlScriptType.Comments);
                Assert.StartsWith("/****** Object:  Stored Procedure p ", script);
                // With Drop and Comments, the header comes first and the drop precedes the create
                // text. Create alone yields just the text and a terminator.
                Assert.EndsWith("\r\nDROP PROCEDURE IF EXISTS `p`;\r\n" + procedure.Text + ";\r\n", script);
                Assert.Equal(procedure.Text + ";\r\n", procedure.Script(SqlScriptType.Create));

                procedure.Remove();
                Assert.Null(test.Database.StoredProcedures["p"]);
            }
        }
    }
}
