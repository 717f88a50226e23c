/*
 * Reads schema metadata from a SQL Server database for synchronization: tables, views, procedures,
 * functions, columns, relations, triggers, unique constraints and parameters. Most *Query methods
 * build a SELECT over INFORMATION_SCHEMA views joined with the sysobjects, sysusers, syscolumns or
 * syscomments catalogs, appending the database row's filter text. The Get methods run the query
 * text they are given on a new SqlConnection and hand each row to a base-class Add or Read helper.
 * Most of them recreate their target collection before reading, so a failure leaves it empty or
 * partial. GetObjects does nothing while ObjectsCounter is null, so CountObjects has to run first,
 * and dependencies are never read.
 */
using System;
using ValbeRio.Classes.Synchronize;
using ValbeRio.Data.General;
using ValbeRio.Data.QueryTools;
using ValbeRio.Enums.ObjectTypeEnum;
using ValbeRio.Enums.SynchronizeStateEnum;
using ValbeRio.Tools;
using ValbeRio.Tools.Exceptions;
using ValbeRio.UserControls.ImportFilter;
using System.Collections.ObjectModel;
using System.Linq;

namespace ValbeRio.Data.SqlServer2000
{
    public class SynchronizeDB2000 : SynchronizeDatabase
    {
        /// <summary>
        /// One row per table column with its position, type, nullability, default, identity and
        /// computed flags and key kind.
        /// </summary>
        public override string ColumnsQuery(bool getComputedFormula = true)
        {
            // The prefix is WHERE because the query below has no WHERE clause of its own; the
            // filter combines RestrictionsForTables with the table filter on IC.TABLE_SCHEMA and
            // IC.TABLE_NAME.
            string where = synchronizeParameters.DatabaseRow.Filter.GetFilterString("WHERE", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "IC.TABLE_SCHEMA", "IC.TABLE_NAME");
            // constraint_type is 'F' or 'P', and NULL for any other or no constraint; since the
            // key joins are outer joins, a column that is in both a primary and a foreign key
            // comes back once per constraint. is_identity is 1 only when syscolumns.status equals
            // 128, so a column with no syscolumns match gets 0 there and NULL in is_computed.
            // QUOTENAME brackets schema and table so OBJECT_ID resolves names containing dots or
            // spaces. The data-length fragment follows a trailing comma and precedes FROM, so it
            // must supply select items.
            return "SELECT\r\n                            IC.TABLE_CATALOG AS database_name,\r\n                            IC.TABLE_NAME AS [table_name],\r\n                            IC.TABLE_SCHEMA AS [table_schema],\r\n                            IC.COLUMN_NAME AS [name],\r\n                            IC.ORDINAL_POSITION AS [position],\r\n                            IC.DATA_TYPE AS [datatype],\r\n                            '' AS [description],\r\n                            CASE ITC.CONSTRAINT_TYPE WHEN 'FOREIGN KEY' THEN 'F' WHEN 'PRIMARY KEY' THEN 'P' END AS [constraint_type],\r\n                            IC.CHARACTER_MAXIMUM_LENGTH AS [data_length],\r\n                            CASE WHEN IC.IS_NULLABLE = 'YES' THEN 1 ELSE 0 END AS [nullable],\r\n                            IC.COLUMN_DEFAULT as [default_value],\r\n                            CASE WHEN sc.[status] = 128 THEN 1 ELSE 0 END as [is_identity],\r\n                            sc.iscomputed as [is_computed],\r\n                            null as [computed_formula],\r\n                            " + QueryDataTypes.GetQueryForDataLength(synchronizeParameters.DatabaseRow.TypeGeneral, null) + "FROM\r\n                            INFORMATION_SCHEMA.COLUMNS IC\r\n                            LEFT OUTER JOIN\r\n                                INFORMATION_SCHEMA.KEY_COLUMN_USAGE IKU\r\n                            ON\r\n                                IKU.COLUMN_NAME = IC.COLUMN_NAME\r\n                                AND IKU.TABLE_NAME = IC.TABLE_NAME\r\n                                AND IKU.TABLE_CATALOG = IC.TABLE_CATALOG\r\n                            LEFT OUTER JOIN\r\n                                INFORMATION_SCHEMA.TABLE_CONSTRAINTS ITC\r\n                            ON\r\n                                ITC.TABLE_NAME = IKU.TABLE_NAME\r\n                                AND ITC.CONSTRAINT_NAME = IKU.CONSTRAINT_NAME\r\n                            LEFT OUTER JOIN\r\n                                syscolumns sc\r\n                            ON\r\n                                OBJECT_ID(QUOTENAME(IC.TABLE_SCHEMA) + '.' + QUOTENAME(IC.TABLE_NAME)) = sc.[id]\r\n                                AND IC.COLUMN_NAME = sc.name " + where;
        }

        public override string CountObjectsQuery()
        {
            // Every filter in this method starts with AND because it is appended to a WHERE clause
            // that already exists, and no restriction list is passed.
            string whereTableFilter = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Table, "I.TABLE_SCHEMA", "I.TABLE_NAME");
            string whereViewFilter = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, "I.TABLE_SCHEMA", "I.TABLE_NAME");
            string whereProcedureFilter = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Procedure, "I.ROUTINE_SCHEMA", "I.SPECIFIC_NAME");
            string whereFunctionFilter = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Function, "I.ROUTINE_SCHEMA", "I.SPECIFIC_NAME");

            // COUNT without GROUP BY always returns one row, so the result has exactly four rows
            // (TABLE, VIEW, PROCEDURE, FUNCTION), e.g. a database with no views still gives VIEW
            // with count 0; CountObjects passes each to ReadCount. Each branch keeps only objects
            // found in sysobjects whose owner name from sysusers equals the schema, and drops
            // those with IsMSShipped set; ISNULL keeps an object when OBJECTPROPERTY yields NULL,
            // as when OBJECT_ID cannot resolve the bare name. Functions count only with sysobjects
            // type FN, IF or TF.
            return "SELECT *\r\n                    FROM (\r\n\t                    SELECT 'TABLE' AS 'object_type'\r\n\t\t                    ,COUNT(1) AS 'count'\r\n\t                    FROM INFORMATION_SCHEMA.TABLES I\r\n                        INNER JOIN sysobjects s ON I.TABLE_NAME = s.name AND\r\n                            I.TABLE_SCHEMA = (SELECT name FROM sysusers WHERE uid = s.uid)\r\n\t                    WHERE table_type = 'BASE TABLE'" + whereTableFilter + "AND ISNULL(OBJECTPROPERTY (OBJECT_ID (I.TABLE_NAME), 'IsMSShipped'), 0) = 0\r\n\r\n\t                    UNION ALL\r\n\r\n\t                    SELECT 'VIEW' AS 'object_type'\r\n\t\t                    ,COUNT(1) AS 'count'\r\n\t                    FROM INFORMATION_SCHEMA.VIEWS I\r\n                        INNER JOIN sysobjects s ON I.TABLE_NAME = s.name AND\r\n                            I.TABLE_SCHEMA = (SELECT name FROM sysusers WHERE uid = s.uid)\r\n\t                    WHERE ISNULL(OBJECTPROPERTY (OBJECT_ID (I.TABLE_NAME), 'IsMSShipped'), 0) = 0" + whereViewFilter + "UNION ALL\r\n\r\n\t                    SELECT 'PROCEDURE' AS 'object_type'\r\n\t\t                    ,COUNT(1) AS 'count'\r\n\t                    FROM INFORMATION_SCHEMA.ROUTINES I\r\n                        INNER JOIN sysobjects s ON I.SPECIFIC_NAME = s.name AND\r\n                            I.ROUTINE_SCHEMA = (SELECT name FROM sysusers WHERE uid = s.uid)\r\n\t                    WHERE I.ROUTINE_TYPE = 'PROCEDURE'" + whereProcedureFilter + "AND ISNULL(OBJECTPROPERTY (OBJECT_ID (I.ROUTINE_NAME), 'IsMSShipped'), 0) = 0\r\n\r\n\t                    UNION ALL\r\n\r\n\t                    SELECT 'FUNCTION' AS 'object_type'\r\n\t\t                    ,COUNT(1) AS 'count'\r\n\t                    FROM INFORMATION_SCHEMA.ROUTINES I\r\n                        INNER JOIN (\r\n\t\t                    SELECT *\r\n\t\t                    FROM sysobjects\r\n\t\t                    WHERE type IN (\r\n\t\t\t\t                    'FN'\r\n\t\t\t\t                    ,'IF'\r\n\t\t\t\t                    ,'TF'\r\n\t\t\t\t                    )\r\n\t\t                    ) AS s ON I.SPECIFIC_NAME = s.NAME AND\r\n                            I.ROUTINE_SCHEMA = (SELECT name FROM sysusers WHERE uid = s.uid)\r\n\t                    WHERE I.ROUTINE_TYPE = 'FUNCTION'" + whereFunctionFilter + "AND ISNULL(OBJECTPROPERTY (OBJECT_ID (I.ROUTINE_NAME), 'IsMSShipped'), 0) = 0\r\n\t                    ) t";
        }

        /// <summary>
        /// No dependency query is built; this pairs with GetDependencies, which never runs a query.
        /// </summary>
        public override string DependenciesQuery(bool canReadExternalDependencies = true)
        {
            return string.Empty;
        }

        /// <summary>
        /// Unions tables, views, procedures and functions into one list with identical columns, so
        /// every branch must list the same columns in the same order.
        /// </summary>
        public override string GetObjectsQuery()
        {
            string whereTableFilter = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Table, "I.TABLE_SCHEMA", "I.TABLE_NAME");
            string whereViewFilter = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, "I.TABLE_SCHEMA", "I.TABLE_NAME");
            string whereProcedureFilter = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Procedure, "I.SPECIFIC_SCHEMA", "I.SPECIFIC_NAME");
            string whereFunctionFilter = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Function, "I.SPECIFIC_SCHEMA", "I.SPECIFIC_NAME");

            // description and definition are always empty strings and both dates NULL. type is
            // 'TABLE' or 'VIEW' in the first two branches and ROUTINE_TYPE in the others;
            // function_type is set only for functions: FN gives 'Scalar-valued', IF and TF give
            // 'Table-valued', so an inline function arrives as FUNCTION / Table-valued. The owner
            // check and IsMSShipped exclusion repeat those of CountObjectsQuery, so a change to
            // one usually belongs in both.
            return "SELECT * FROM\r\n                                        (\r\n                                            SELECT\r\n                                                I.TABLE_NAME AS name,\r\n                                                I.TABLE_SCHEMA AS [schema],\r\n                                                I.TABLE_CATALOG AS database_name,\r\n                                                'TABLE' AS [type],\r\n\t\t\t\t\t\t\t\t\t\t        '' AS [description],\r\n                                                '' AS definition,\r\n                                                NULL AS create_date,\r\n\t                                            NULL AS modify_date,\r\n                                                NULL AS function_type\r\n                                            FROM\r\n                                                INFORMATION_SCHEMA.TABLES I\r\n                                                INNER JOIN sysobjects s ON I.TABLE_NAME = s.name AND\r\n                                                    I.TABLE_SCHEMA = (SELECT name FROM sysusers WHERE uid = s.uid)\r\n                                                WHERE table_type = 'BASE TABLE'" + whereTableFilter + "AND ISNULL(OBJECTPROPERTY (OBJECT_ID (I.TABLE_NAME), 'IsMSShipped'), 0) = 0\r\n                                            UNION ALL\r\n                                            SELECT\r\n                                                I.TABLE_NAME AS name,\r\n                                                I.TABLE_SCHEMA AS [schema],\r\n                                                I.TABLE_CATALOG AS database_name,\r\n                                                'VIEW' AS [type],\r\n\t\t\t\t\t\t\t\t\t\t        '' AS [description],\r\n\t\t\t\t\t\t\t\t\t\t\t\t'' AS definition,\r\n                                                NULL AS create_date,\r\n\t                                            NULL AS modify_date,\r\n                                                NULL AS function_type\r\n                                            FROM\r\n                                                INFORMATION_SCHEMA.VIEWS I\r\n                                                INNER JOIN sysobjects s ON I.TABLE_NAME = s.name AND\r\n                                                    I.TABLE_SCHEMA = (SELECT name FROM sysusers WHERE uid = s.uid)\r\n                                                WHERE ISNULL(OBJECTPROPERTY (OBJECT_ID (I.TABLE_NAME), 'IsMSShipped'), 0) = 0" + whereViewFilter + "UNION ALL\r\n\t\t\t\t\t\t\t\t\t\t\tSELECT\r\n\t\t\t\t\t\t\t\t\t\t\tI.SPECIFIC_NAME AS name,\r\n\t\t\t\t\t\t\t\t\t\t\tI.SPECIFIC_SCHEMA AS [schema],\r\n\t\t\t\t\t\t\t\t\t\t\tI.SPECIFIC_CATALOG AS database_name,\r\n                                            I.ROUTINE_TYPE AS [type],\r\n                                            '' AS [description],\r\n\t\t\t\t\t\t\t\t\t\t\t'' AS definition,\r\n                                            NULL AS create_date,\r\n\t\t\t\t\t\t\t\t\t\t\tNULL AS modify_date,\r\n                                            NULL AS function_type\r\n\t\t\t\t\t\t\t\t\t\t\tFROM\r\n\t\t\t\t\t\t\t\t\t\t\t\tINFORMATION_SCHEMA.ROUTINES I\r\n                                                INNER JOIN sysobjects s ON I.SPECIFIC_NAME = s.name AND\r\n                                                    I.ROUTINE_SCHEMA = (SELECT name FROM sysusers WHERE uid = s.uid)\r\n\t\t\t\t\t\t\t\t\t\t\tWHERE\r\n\t\t\t\t\t\t\t\t\t            I.ROUTINE_TYPE = 'PROCEDURE'" + whereProcedureFilter + "AND ISNULL(OBJECTPROPERTY (OBJECT_ID (I.ROUTINE_NAME), 'IsMSShipped'), 0) = 0\r\n\t\t\t\t\t\t\t\t\t\t\tUNION ALL\r\n\t\t\t\t\t\t\t\t\t\t\tSELECT\r\n\t\t\t\t\t\t\t\t\t\t\t\tI.SPECIFIC_NAME AS name,\r\n\t\t\t\t\t\t\t\t\t\t\t\tI.SPECIFIC_SCHEMA AS [schema],\r\n\t\t\t\t\t\t\t\t\t\t\t\tI.SPECIFIC_CATALOG AS database_name,\r\n\t\t\t\t\t\t\t\t\t\t\t\tI.ROUTINE_TYPE AS [type],\r\n\t\t\t\t\t\t\t\t\t\t\t\t'' AS [description],\r\n\t\t\t\t\t\t\t\t\t\t\t\t'' AS definition,\r\n                                                NULL AS create_date,\r\n\t\t\t\t\t\t\t\t\t\t\t\tNULL AS modify_date,\r\n\t\t\t\t\t\t\t\t\t\t\t\tCASE type WHEN 'FN' THEN 'Scalar-valued'\r\n\t\t\t\t\t\t\t\t\t\t\t\tWHEN 'IF' THEN 'Table-valued'\r\n\t\t\t\t\t\t\t\t\t\t\t\tWHEN 'TF' THEN 'Table-valued' END AS function_type\r\n\t\t\t\t\t\t\t\t\t\t\tFROM\r\n\t\t\t\t\t\t\t\t\t\t\t\tINFORMATION_SCHEMA.ROUTINES I\r\n                                     \t\t\tINNER JOIN (SELECT *\r\n\t\t\t\t\t\t\t\t\t\tFROM sysobjects\r\n\t\t\t\t\t\t\t\t\t\tWHERE type IN ('FN', 'IF', 'TF')) AS s ON I.SPECIFIC_NAME = s.name AND\r\n                                                    I.ROUTINE_SCHEMA = (SELECT name FROM sysusers WHERE uid = s.uid)\r\n\t\t\t\t\t\t\t\t\t\t\tWHERE\r\n                                                    I.ROUTINE_TYPE = 'FUNCTION'" + whereFunctionFilter + "AND ISNULL(OBJECTPROPERTY (OBJECT_ID (I.ROUTINE_NAME), 'IsMSShipped'), 0) = 0\r\n                                        ) T";
        }

        public override string ParametersQuery(bool canReadParameters = true)
        {
            // Uses RestrictionsForProcedures with the procedure filter on SPECIFIC_SCHEMA and
            // SPECIFIC_NAME, prefixed with WHERE because the query has none.
            string where = synchronizeParameters.DatabaseRow.Filter.GetFilterString("WHERE", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Procedure, "IC.SPECIFIC_SCHEMA", "IC.SPECIFIC_NAME");
            // SUBSTRING from position 2 drops the first character of the parameter name, the
            // leading @, so '@id' becomes 'id'. description is always NULL, and the data-length
            // fragment again sits directly before FROM.
            return "SELECT\r\n\t                    IC.SPECIFIC_CATALOG AS database_name,\r\n                        IC.SPECIFIC_NAME AS [procedure_name],\r\n                        IC.SPECIFIC_SCHEMA AS [procedure_schema],\r\n\t                    SUBSTRING(IC.PARAMETER_NAME,2, LEN(IC.PARAMETER_NAME)) AS [name],\r\n\t                    IC.ORDINAL_POSITION AS [position],\r\n\t                    IC.PARAMETER_MODE AS [parameter_mode],\r\n\t                    IC.DATA_TYPE AS [datatype],\r\n                        NULL AS description,\r\n\t                    " + QueryDataTypes.GetQueryForDataLength(synchronizeParameters.DatabaseRow.TypeGeneral, null) + "FROM\r\n\t                    INFORMATION_SCHEMA.PARAMETERS IC" + where;
        }

        public override string RelationsQuery()
        {
            // Both sides of each relation are passed to the filter: C1 columns for the referencing
            // table and C2 columns for the referenced one.
            string where = synchronizeParameters.DatabaseRow.Filter.GetFilterString("WHERE", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "C1.TABLE_SCHEMA", "C1.TABLE_NAME", "C2.TABLE_SCHEMA", "C2.TABLE_NAME");
            // One row per column pair of each foreign key: C1 holds the referencing columns and C2
            // the columns of the referenced unique or primary key, paired on ORDINAL_POSITION. For
            // a key (A, B) referencing (X, Y) this gives A→X at position 1 and B→Y at position 2.
            // Both database-name columns and DESCRIPTION are NULL, and UPDATE_RULE and DELETE_RULE
            // come from REFERENTIAL_CONSTRAINTS.
            return "SELECT\r\n                        C1.CONSTRAINT_NAME AS NAME\r\n                        ,NULL AS FK_TABLE_DATABASE_NAME\r\n                        ,C1.TABLE_NAME AS FK_TABLE_NAME\r\n\t\t\t\t\t\t,C1.TABLE_SCHEMA AS FK_TABLE_SCHEMA\r\n                        ,C1.COLUMN_NAME AS FK_COLUMN\r\n                        ,NULL AS REF_TABLE_DATABASE_NAME\r\n                        ,C2.TABLE_NAME AS REF_TABLE_NAME\r\n\t\t\t\t\t\t,C2.TABLE_SCHEMA AS REF_TABLE_SCHEMA\r\n                        ,C2.COLUMN_NAME AS REF_COLUMN\r\n\t\t\t\t\t\t,C1.ORDINAL_POSITION AS ORDINAL_POSITION\r\n                        ,NULL AS DESCRIPTION\r\n\t\t\t\t\t\t,RC.UPDATE_RULE\r\n\t\t\t\t\t\t,RC.DELETE_RULE\r\n                    FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS AS RC\r\n\r\n                    INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS C1\r\n                        ON C1.CONSTRAINT_CATALOG = RC.CONSTRAINT_CATALOG\r\n                        AND C1.CONSTRAINT_SCHEMA = RC.CONSTRAINT_SCHEMA\r\n                        AND C1.CONSTRAINT_NAME = RC.CONSTRAINT_NAME\r\n\r\n                    INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS C2\r\n                        ON C2.CONSTRAINT_CATALOG = RC.UNIQUE_CONSTRAINT_CATALOG\r\n                        AND C2.CONSTRAINT_SCHEMA = RC.UNIQUE_CONSTRAINT_SCHEMA\r\n                        AND C2.CONSTRAINT_NAME = RC.UNIQUE_CONSTRAINT_NAME\r\n                        AND C2.ORDINAL_POSITION = C1.ORDINAL_POSITION\r\n\t                    AND C2.TABLE_CATALOG = C1.TABLE_CATALOG" + where;
        }

        public override string TriggersQuery()
        {
            // The filter applies to the table that owns the trigger, through the joined
            // INFORMATION_SCHEMA.TABLES columns.
            string whereTrigger = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "I.TABLE_SCHEMA", "I.TABLE_NAME");
            // Triggers are sysobjects rows of type TR; o2 is the parent table, whose owner in
            // sysusers gives table_schema, while OBJECT_NAME(parent_obj) gives table_name.
            // INFORMATION_SCHEMA.TABLES is joined on table name to supply the catalog and filter
            // columns. Event and state flags come from OBJECTPROPERTY and isbefore is always NULL.
            // definition is syscomments.text, which stores long text over several rows, so one
            // trigger can yield more than one row.
            return "SELECT\r\n                            o.name AS trigger_name\r\n                        ,s.name AS table_schema\r\n                        ,OBJECT_NAME(o.parent_obj) AS table_name\r\n\t                    ,I.TABLE_CATALOG AS database_name\r\n                        ,OBJECTPROPERTY(o.id, 'ExecIsUpdateTrigger') AS isupdate\r\n                        ,OBJECTPROPERTY(o.id, 'ExecIsDeleteTrigger') AS isdelete\r\n                        ,OBJECTPROPERTY(o.id, 'ExecIsInsertTrigger') AS isinsert\r\n                        ,NULL AS isbefore\r\n                        ,OBJECTPROPERTY(o.id, 'ExecIsAfterTrigger') AS isafter\r\n                        ,OBJECTPROPERTY(o.id, 'ExecIsInsteadOfTrigger') AS isinsteadof\r\n                        ,OBJECTPROPERTY(o.id, 'ExecIsTriggerDisabled') AS [disabled]\r\n                        ,c.text AS definition\r\n                        ,NULL AS description\r\n                    FROM sysobjects AS o\r\n                    INNER JOIN sysobjects AS o2 ON o.parent_obj = o2.id\r\n                    INNER JOIN sysusers AS s ON o2.uid = s.uid\r\n                    INNER JOIN INFORMATION_SCHEMA.TABLES I on I.TABLE_NAME = OBJECT_NAME(o.parent_obj)\r\n                    INNER JOIN syscomments AS c ON o.id = c.id\r\n                    WHERE o.type = 'TR' " + whereTrigger;
        }
        public override string UniqueConstraintsQuery()
        {
            string where = synchronizeParameters.DatabaseRow.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "TC.TABLE_SCHEMA", "TC.TABLE_NAME");
            // Rows are constraint/column pairs for UNIQUE and PRIMARY KEY constraints, joined to
            // their columns on constraint name. column_ordinal is fixed at 0, so the column order
            // inside a multi-column constraint is not carried; description and disabled are NULL.
            return "SELECT\r\n                        TC.CONSTRAINT_CATALOG AS database_name,\r\n                        TC.TABLE_NAME AS table_name,\r\n                        TC.TABLE_SCHEMA AS table_schema,\r\n                        CC.COLUMN_NAME AS column_name,\r\n                        TC.CONSTRAINT_NAME AS name,\r\n                        TC.CONSTRAINT_TYPE AS [type],\r\n                        0 AS column_ordinal,\r\n                        NULL AS [description],\r\n                        NULL AS [disabled]\r\n                    FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS TC\r\n                    INNER JOIN INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE CC ON TC.CONSTRAINT_NAME = CC.CONSTRAINT_NAME\r\n                    WHERE TC.CONSTRAINT_TYPE IN ('Unique', 'PRIMARY KEY') " + where;
        }

        /// <summary>
        /// The query and Get methods read the connection string, filter and cancel flag from these
        /// parameters through synchronizeParameters.
        /// </summary>
        public SynchronizeDB2000(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
        }

        #region CountObjects

        /// <summary>
        /// Runs the count query and passes each row to ReadCount. Returns false on cancel, or after
        /// handing any exception with its message to GeneralExceptionHandling.Handle; true
        /// otherwise.
        /// </summary>
        public override bool CountObjects(string query, BackgroundWorkerManager backgroundWorkerManager)
        {

            backgroundWorkerManager.ReportProgress("Connecting to database and retrieving objects");
            // The counter is replaced before connecting, so after any call, including a failed or
            // canceled one, ObjectsCounter is non-null and GetObjects will proceed.
            ObjectsCounter = new ObjectsCounter();
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(synchronizeParameters.DatabaseRow.ConnectionString))
                {
                    conn.Open();

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, conn);
                    // CloseConnection closes the connection when the reader closes; the using
                    // block closes it as well on return or exception.
                    System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                    while (reader.Read())
                    {
                        // Checked once per row; returning here keeps the counts read so far.
                        if (synchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return false;
                        }
                        ReadCount(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, ex.Message, ErrorMessageCaption);
                return false;
            }
            return true;
        }

        #endregion

        #region GetObjects

        public override bool GetObjects(string query, BackgroundWorkerManager backgroundWorkerManager)
        {
            // While ObjectsCounter is null the method reports success without reading anything and
            // leaves tableRows as it was.
            if (ObjectsCounter == null)
            {
                return true;
            }
            // If GetServerTime fails, the method stops before tableRows is replaced.
            if (!GetServerTime())
            {
                return false;
            }

            // tableRows starts empty and ClearExistsFlag runs before any row is read, while
            // AddDeletedObjects runs only after every row has gone through AddDBObject; keep this
            // order.
            synchronizeParameters.DatabaseRow.tableRows = new ObservableCollection<ObjectRow>();
            ClearExistsFlag(backgroundWorkerManager);
            try
            {
                backgroundWorkerManager.ReportProgress("Retrieving database's objects");
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(synchronizeParameters.DatabaseRow.ConnectionString))
                {
                    conn.Open();

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, conn);
                    System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                    while (reader.Read())
                    {
                        if (synchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            // Canceling leaves tableRows partly filled, skips AddDeletedObjects
                            // and skips the sort.
                            return false;
                        }
                        AddDBObject(reader, synchronizeParameters.DatabaseRow.tableRows, backgroundWorkerManager);
                    }
                }

                // Runs after the connection is closed, on the full list the loop built.
                AddDeletedObjects(synchronizeParameters.DatabaseRow.tableRows, backgroundWorkerManager);

            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, null, ErrorMessageCaption);
                return false;
            }
            // The sort builds a new collection instead of reordering in place, so anything holding
            // the earlier instance keeps the unsorted list. Order is SynchronizeState, then Type,
            // Schema and Name.
            synchronizeParameters.DatabaseRow.tableRows =
                new ObservableCollection<ObjectRow>(synchronizeParameters.DatabaseRow.tableRows
                    .OrderBy(i => i.SynchronizeState)
                    .ThenBy(i => i.Type)
                    .ThenBy(i => i.Schema)
                    .ThenBy(i => i.Name));
            return true;
        }

        #endregion

        #region GetRelations

        /// <summary>
        /// Fills RelationRows with one AddRelation call per row. The collection is recreated first,
        /// so after a failure it holds only rows read before the error, never earlier results, and
        /// this loop has no cancel check.
        /// </summary>
        public override bool GetRelations(string query)
        {
            RelationRows = new ObservableCollection<RelationRow>();
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(synchronizeParameters.DatabaseRow.ConnectionString))
                {
                    conn.Open();

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, conn);
                    System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                    while (reader.Read())
                    {
                        AddRelation(reader, false);
                    }

                }
                // Reached after the using block has closed the connection.
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, ex.Message, ErrorMessageCaption);
                return false;
            }
        }

        #endregion

        #region GetColumns

        /// <summary>
        /// Same pattern as GetRelations, filling ColumnRows through AddColumn.
        /// </summary>
        public override bool GetColumns(string query)
        {
            ColumnRows = new ObservableCollection<ColumnRow>();
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(synchronizeParameters.DatabaseRow.ConnectionString))
                {
                    conn.Open();

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, conn);
                    System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                    while (reader.Read())
                    {
                        AddColumn(reader, false);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, ex.Message, ErrorMessageCaption);
                return false;
            }
        }

        #endregion

        #region GetTriggers

        /// <summary>
        /// Same pattern, filling TriggerRows through AddTrigger.
        /// </summary>
        public override bool GetTriggers(string query)
        {
            TriggerRows = new ObservableCollection<TriggerRow>();
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(synchronizeParameters.DatabaseRow.ConnectionString))
                {
                    conn.Open();

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, conn);
                    System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                    while (reader.Read())
                    {
                        AddTrigger(reader, false);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, ex.Message, ErrorMessageCaption);
                return false;
            }
        }

        #endregion

        #region GetUniqueConstraints

        /// <summary>
        /// Same pattern, filling UniqueConstraintRows through AddUniqueConstraint.
        /// </summary>
        public override bool GetUniqueConstraints(string query)
        {
            UniqueConstraintRows = new ObservableCollection<UniqueConstraintRow>();
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(synchronizeParameters.DatabaseRow.ConnectionString))
                {
                    conn.Open();

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, conn);
                    System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                    while (reader.Read())
                    {
                        AddUniqueConstraint(reader, false);
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, ex.Message, ErrorMessageCaption);
                return false;
            }
        }

        #endregion

        #region GetParameters

        /// <summary>
        /// Same pattern, filling ParameterRows through AddParameter.
        /// </summary>
        public override bool GetParameters(string query, bool canReadParameters = true)
        {
            ParameterRows = new ObservableCollection<ParameterRow>();
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(synchronizeParameters.DatabaseRow.ConnectionString))
                {
                    conn.Open();

                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, conn);
                    System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        AddParameter(reader, false);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, ex.Message, ErrorMessageCaption);
                return false;
            }
        }

        #endregion

        #region GetDependencies

        /// <summary>
        /// Reports success without running the query, so dependencies stay unread and callers see
        /// no error.
        /// </summary>
        public override bool GetDependencies(string query)
        {
            return true;
        }

        #endregion

    }
}
