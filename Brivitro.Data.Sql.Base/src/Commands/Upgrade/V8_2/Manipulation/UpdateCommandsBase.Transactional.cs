/*
 * Fills the 8.2 data: it seeds the datatypes table, sets sort and code values on glossary
 * relationship and term types, removes duplicate glossary term titles, sets the show_schema and
 * class values on databases, and records the 8.2.0 version. Public steps group their commands in
 * RunTransactionally delegates and pass the shared internalTransaction down to protected helpers.
 * Each helper runs one command that GetCommand picks from the helper's own MethodBase, with named
 * parameters. Steps that need to read data take callbacks from the caller, and those callbacks are
 * given the same transaction as the updates.
 */
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Brivitro.Data.Sql.Base;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_2.Manipulation
{
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V8_2.Manipulation")
        {
        }

        /// <summary>
        /// Inserts 89 datatype rows in one transaction, one command per row: 32 STRING, 9 SPATIAL,
        /// 8 OTHER, 22 NUMERIC, 11 DATE_TIME and 7 BINARY. Each name appears once, which matches
        /// the UK_datatype key that the definition step puts on datatype.
        /// </summary>
        public void InsertDatatypesValues(DbTransaction transaction = null)
        {
            RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                // The first argument is the database type name as stored, and the second is the
                // global category it is grouped under.
                InsertDatatypesValue("CHAR", "STRING", internalTransaction);
                InsertDatatypesValue("CHARACTER SET", "STRING", internalTransaction);
                InsertDatatypesValue("CHARSET", "STRING", internalTransaction);
                InsertDatatypesValue("CLOB", "STRING", internalTransaction);
                InsertDatatypesValue("ENUM", "STRING", internalTransaction);
                InsertDatatypesValue("LONG", "STRING", internalTransaction);
                InsertDatatypesValue("LONG RAW", "STRING", internalTransaction);
                InsertDatatypesValue("LONGBLOB", "STRING", internalTransaction);
                InsertDatatypesValue("LONGTEXT", "STRING", internalTransaction);
                InsertDatatypesValue("MEDIUMBLOB", "STRING", internalTransaction);
                InsertDatatypesValue("MEDIUMTEXT", "STRING", internalTransaction);
                InsertDatatypesValue("NCHAR", "STRING", internalTransaction);
                InsertDatatypesValue("NCLOB", "STRING", internalTransaction);
                InsertDatatypesValue("NVARCHAR2", "STRING", internalTransaction);
                InsertDatatypesValue("RAW", "STRING", internalTransaction);
                InsertDatatypesValue("SET", "STRING", internalTransaction);
                InsertDatatypesValue("TEXT", "STRING", internalTransaction);
                InsertDatatypesValue("TINYTEXT", "STRING", internalTransaction);
                InsertDatatypesValue("VARCHAR", "STRING", internalTransaction);
                InsertDatatypesValue("VARCHAR2", "STRING", internalTransaction);
                InsertDatatypesValue("CHARACTER", "STRING", internalTransaction);
                InsertDatatypesValue("CHARACTER VARYING", "STRING", internalTransaction);
                InsertDatatypesValue("CHAR VARYING", "STRING", internalTransaction);
                InsertDatatypesValue("NATIONAL CHARACTER", "STRING", internalTransaction);
                InsertDatatypesValue("NATIONAL CHAR", "STRING", internalTransaction);
                InsertDatatypesValue("NATIONAL CHARACTER VARYING", "STRING", internalTransaction);
                InsertDatatypesValue("NATIONAL CHAR VARYING", "STRING", internalTransaction);
                InsertDatatypesValue("NCHAR VARYING", "STRING", internalTransaction);
                InsertDatatypesValue("LONG VARCHAR", "STRING", internalTransaction);
                InsertDatatypesValue("DBCLOB", "STRING", internalTransaction);
                InsertDatatypesValue("STRING", "STRING", internalTransaction);
                InsertDatatypesValue("ASCII", "STRING", internalTransaction);

                InsertDatatypesValue("GEOMETRY", "SPATIAL", internalTransaction);
                InsertDatatypesValue("GEOMETRYCOLLECTION", "SPATIAL", internalTransaction);
                InsertDatatypesValue("LINESTRING", "SPATIAL", internalTransaction);
                InsertDatatypesValue("MULTILINESTRING", "SPATIAL", internalTransaction);
                InsertDatatypesValue("MULTIPOINT", "SPATIAL", internalTransaction);
                InsertDatatypesValue("MULTIPOLYGON", "SPATIAL", internalTransaction);
                InsertDatatypesValue("POINT", "SPATIAL", internalTransaction);
                InsertDatatypesValue("POLYGON", "SPATIAL", internalTransaction);
                InsertDatatypesValue("GEOGRAPHY", "SPATIAL", internalTransaction);

                InsertDatatypesValue("BFILE", "OTHER", internalTransaction);
                InsertDatatypesValue("JSON", "OTHER", internalTransaction);
                InsertDatatypesValue("ROWID", "OTHER", internalTransaction);
                InsertDatatypesValue("UROWID", "OTHER", internalTransaction);
                InsertDatatypesValue("ID", "OTHER", internalTransaction);
                InsertDatatypesValue("UUID", "OTHER", internalTransaction);
                InsertDatatypesValue("INET", "OTHER", internalTransaction);
                InsertDatatypesValue("cidr", "OTHER", internalTransaction);

                InsertDatatypesValue("BIGINT", "NUMERIC", internalTransaction);
                InsertDatatypesValue("BIT", "NUMERIC", internalTransaction);
                InsertDatatypesValue("BOOL", "NUMERIC", internalTransaction);
                InsertDatatypesValue("BOOLEAN", "NUMERIC", internalTransaction);
                InsertDatatypesValue("DEC", "NUMERIC", internalTransaction);
                InsertDatatypesValue("DECIMAL", "NUMERIC", internalTransaction);
                InsertDatatypesValue("DOUBLE", "NUMERIC", internalTransaction);
                InsertDatatypesValue("DOUBLE PRECISION", "NUMERIC", internalTransaction);
                InsertDatatypesValue("FLOAT", "NUMERIC", internalTransaction);
                InsertDatatypesValue("INT", "NUMERIC", internalTransaction);
                InsertDatatypesValue("INTEGER", "NUMERIC", internalTransaction);
                InsertDatatypesValue("MEDIUMINT", "NUMERIC", internalTransaction);
                InsertDatatypesValue("NUMBER", "NUMERIC", internalTransaction);
                InsertDatatypesValue("NUMERIC", "NUMERIC", internalTransaction);
                InsertDatatypesValue("SMALLINT", "NUMERIC", internalTransaction);
                InsertDatatypesValue("TINYINT", "NUMERIC", internalTransaction);
                InsertDatatypesValue("REAL", "NUMERIC", internalTransaction);
                InsertDatatypesValue("DECFLOAT", "NUMERIC", internalTransaction);
                InsertDatatypesValue("SMALLMONEY", "NUMERIC", internalTransaction);
                InsertDatatypesValue("MONEY", "NUMERIC", internalTransaction);
                InsertDatatypesValue("COUNTER", "NUMERIC", internalTransaction);
                InsertDatatypesValue("VARINT", "NUMERIC", internalTransaction);

                InsertDatatypesValue("DATE", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("DATETIME", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("INTERVAL DAY", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("INTERVAL YEAR", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("TIME", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("TIMESTAMP", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("TIMEUUID", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("YEAR", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("DATETIME2", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("SMALLDATETIME", "DATE_TIME", internalTransaction);
                InsertDatatypesValue("DATETIMEOFFSET", "DATE_TIME", internalTransaction);

                InsertDatatypesValue("BINARY", "BINARY", internalTransaction);
                InsertDatatypesValue("BLOB", "BINARY", internalTransaction);
                InsertDatatypesValue("TINYBLOB", "BINARY", internalTransaction);
                InsertDatatypesValue("VARBINARY", "BINARY", internalTransaction);
                InsertDatatypesValue("GRAPHIC", "BINARY", internalTransaction);
                InsertDatatypesValue("VARGRAPHIC", "BINARY", internalTransaction);
                InsertDatatypesValue("IMAGE", "BINARY", internalTransaction);

            }, transaction);
        }

        /// <summary>
        /// Sets sort, sort_reverse and code for eight relationship titles in one transaction. For
        /// example, "Replaces" gets sort 2 and sort_reverse 1, while symmetric types such as "Is a
        /// synonym of" get the same value, 5 and 5.
        /// </summary>
        public void UpdateGlossaryTermRelationshipTypesTable(DbTransaction transaction = null)
        {
            RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                UpdateGlossaryTermRelationshipType("Related term", 18, 18, "RELATED", internalTransaction);
                UpdateGlossaryTermRelationshipType("Replaces", 2, 1, "REPLACES", internalTransaction);
                UpdateGlossaryTermRelationshipType("Is calculated from", 14, 15, "CALCULATED", internalTransaction);
                UpdateGlossaryTermRelationshipType("Is a synonym of", 5, 5, "SYNONYM", internalTransaction);
                UpdateGlossaryTermRelationshipType("Has a preferred synonym", 4, 3, "PREFERRED_SYNONYM", internalTransaction);
                UpdateGlossaryTermRelationshipType("Is a type of", 16, 17, "TYPE", internalTransaction);
                UpdateGlossaryTermRelationshipType("Contains", 10, 11, "CONTAINS", internalTransaction);
                UpdateGlossaryTermRelationshipType("Is used by", 12, 13, "USED", internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// The caller supplies the query for duplicate-titled terms as a callback, and that
        /// callback runs on internalTransaction so it sees the same state as the renames.
        /// </summary>
        public void UpdateRepeatedGlossaryTerms(Func<DbTransaction, IEnumerable<TermIdTitle>> getRepeatedGlossaryTerms, DbTransaction transaction = null)
        {
            RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                IEnumerable<TermIdTitle> repeatedGlossaryTerms = getRepeatedGlossaryTerms(internalTransaction);
                // GroupBy uses default string equality, which is case-sensitive, so "Revenue" and
                // "revenue" fall into separate groups; within a group, items keep the order the
                // callback returned.
                IEnumerable<IGrouping<string, TermIdTitle>> enumerable = repeatedGlossaryTerms.GroupBy((TermIdTitle x) => x.Title);
                foreach (IGrouping<string, TermIdTitle> item in enumerable)
                {
                    // The counter is shared by every duplicate in a group. With terms 7, 9 and 12
                    // all titled "Revenue", term 7 keeps the title, term 9 becomes "Revenue (2)"
                    // and term 12 becomes "Revenue (3)".
                    int num = 1;
                    // Skip(1) leaves the first term of each group with its original title.
                    foreach (TermIdTitle item2 in item.Skip(1))
                    {
                        string newTermTitle = null;
                        // The loop repeats until UpdateGlossaryTermTitle reports an updated row. A
                        // false result moves on to the next number, so if "Revenue (3)" is refused
                        // the next try is "Revenue (4)".
                        do
                        {
                            // The counter goes up before use, so the first suffix tried is 2.
                            num++;
                            // num reaches 0 only after int wraps past int.MaxValue in the default
                            // unchecked context; every ordinary attempt takes the numbered branch.
                            if (num != 0)
                            {
                                newTermTitle = $"{item2.Title} ({num})";
                                continue;
                            }

                            // The fallback suffixes the term id instead, and it writes that back
                            // into item2.Title. Later tries for this item then build on it, for
                            // example "Revenue (12) (2)", with the count reset to 1.
                            item2.Title = $"{item2.Title} ({item2.TermId})";
                            newTermTitle = item2.Title;
                            num = 1;
                        }
                        while (!UpdateGlossaryTermTitle(item2.TermId, newTermTitle, internalTransaction));
                    }
                }
            }, transaction);
        }

        /// <summary>
        /// Gives each of the four built-in term type titles its upper-case code, in one
        /// transaction.
        /// </summary>
        public void UpdateGlossaryTermTypesTable(DbTransaction transaction = null)
        {
            RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                UpdateGlossaryTermType("Term", "TERM", internalTransaction);
                UpdateGlossaryTermType("Policy", "POLICY", internalTransaction);
                UpdateGlossaryTermType("Rule", "RULE", internalTransaction);
                UpdateGlossaryTermType("Category", "CATEGORY", internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// getDocumentationIds lists the rows to update, and getSchemasCount counts the schemas of
        /// one id. Both callbacks run on internalTransaction.
        /// </summary>
        public void UpdateDatabasesTableForShowShema(Func<DbTransaction, IEnumerable<int>> getDocumentationIds
            , Func<int, DbTransaction, int> getSchemasCount
            , DbTransaction transaction = null)
        {
            RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                IEnumerable<int> documentationIds = getDocumentationIds(internalTransaction);
                foreach (int documentationId in documentationIds)
                {
                    // The flag is true only when there is more than one schema: a count of 3 gives
                    // true, while 1 or 0 gives false.
                    UpdateDocumentationShowSchemaFlagWithValue(documentationId, getSchemasCount(documentationId, internalTransaction) > 1, internalTransaction);
                }
            }, transaction);
        }

        /// <summary>
        /// The two class updates run in this order on one internalTransaction. They take no
        /// parameters, so all of their selection logic sits in the commands GetCommand returns.
        /// </summary>
        public void UpdateDatabasesTableForClasses(DbTransaction transaction = null)
        {
            RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                UpdateDatabasesClass(internalTransaction);
                UpdateBusinessGlossariesClass(internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// GetCurrentMethod is called directly in the helper and not in a delegate, so GetCommand
        /// gets this helper's own method.
        /// </summary>
        protected void UpdateGlossaryTermRelationshipType(string title, int sort, int sortReverse, string code, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("title", title)
                .AddParameter("sort", sort)
                .AddParameter("sort_reverse", sortReverse)
                .AddParameter("code", code)
                .ExecuteNonQueryManaged();
        }

        protected void UpdateGlossaryTermType(string title, string code, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("title", title)
                .AddParameter("code", code)
                .ExecuteNonQueryManaged();
        }

        protected void UpdateDatabasesClass(DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged();
        }

        protected void UpdateBusinessGlossariesClass(DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The version 8.2.0 is fixed here. Unlike most steps, the transaction parameter has no
        /// default, so callers pass one explicitly.
        /// </summary>
        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            AddVersionWithReleaseRowWithChecking(8, 2, 0, transaction);
        }

        /// <summary>
        /// This marks the same 8.2.0 version that AddVersionWithReleaseRow records.
        /// </summary>
        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(8, 2, 0, transaction);
        }

        /// <summary>
        /// GetUserName is called once for created_by and again for modified_by, so a new row starts
        /// with the current user in both.
        /// </summary>
        protected void InsertDatatypesValue(string datatype, string globalDatatype, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("datatype", datatype)
                .AddParameter("global_datatype", globalDatatype)
                .AddParameter("created_by", Brivitro.Data.Base.Tools.LoginStrategy.GetUserName())
                .AddParameter("modified_by", Brivitro.Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        protected bool UpdateGlossaryTermTitle(int termId, string title, DbTransaction transaction = null)
        {
            int rowsUpdated = GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .AddParameter("title", title)
                .ExecuteNonQueryManaged();
            // Returning false when no row changes is what makes UpdateRepeatedGlossaryTerms try
            // the next suffix. A result of 0 counts as refused, and any positive count counts as
            // success.
            return rowsUpdated > 0;
        }

        /// <summary>
        /// The documentation id from UpdateDatabasesTableForShowShema is passed under the parameter
        /// name database_id.
        /// </summary>
        protected void UpdateDocumentationShowSchemaFlagWithValue(int databaseId, bool flagValue, DbTransaction transaction = null)
        {
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("flag_value", flagValue)
                .ExecuteNonQueryManaged();
        }
    }
}
