/*
 * Wraps a SQL-DMO stored procedure handle for one procedure. The constructor caches the name,
 * owner, kind and creation date, which the read-only properties return without going back to the
 * server. The internal database and handle fields are not set by the constructor, so they must be
 * assigned before Remove, Script or Text are used.
 */
namespace Sytavex.SqlAdmin {
    using SQLDMO;
    using System;

    public class SqlStoredProcedure {
        private DateTime createDate;
        internal SqlDatabase database;
        internal StoredProcedure procedureHandle;
        private string name;
        private string owner;
        private SqlObjectType storedProcedureType;

        /// <summary>
        /// Stores only the cached metadata; later changes on the server are not reflected in these
        /// values.
        /// </summary>
        internal SqlStoredProcedure(string name, string owner, SqlObjectType storedProcedureType, DateTime createDate) {
            this.name = name;
            this.owner = owner;
            this.storedProcedureType = storedProcedureType;
            this.createDate = createDate;
        }

        public void Remove() {
            this.procedureHandle.Remove();
        }

        public string Script(SqlScriptType scriptType) {
            // Starts with no options, and each requested flag adds one DMO option; for example,
            // Create plus Drop gives Default plus Drops.
            SQLDMO_SCRIPT_TYPE options = 0;
            if ((scriptType & SqlScriptType.Create) == SqlScriptType.Create) {
                options |= SQLDMO_SCRIPT_TYPE.SQLDMOScript_Default;
            }
            if ((scriptType & SqlScriptType.Drop) == SqlScriptType.Drop) {
                options |= SQLDMO_SCRIPT_TYPE.SQLDMOScript_Drops;
            }
            if ((scriptType & SqlScriptType.Comments) == SqlScriptType.Comments) {
                options |= SQLDMO_SCRIPT_TYPE.SQLDMOScript_IncludeHeaders;
            }
            return this.procedureHandle.Script(options, null, SQLDMO_SCRIPT2_TYPE.SQLDMOScript2_Default);
        }

        public DateTime CreateDate =>
            this.createDate;

        public SqlDatabase Database =>
            this.database;

        public string Name =>
            this.name;

        public string Owner =>
            this.owner;

        public SqlObjectType StoredProcedureType =>
            this.storedProcedureType;

        /// <summary>
        /// Unlike the other properties, Text reads and writes through the live handle rather than a
        /// cached copy.
        /// </summary>
        public string Text {
            get => 
                this.procedureHandle.Text;
            set {
                this.procedureHandle.Text = value;
            }
        }
    }
}
