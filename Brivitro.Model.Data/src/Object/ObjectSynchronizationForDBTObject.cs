/*
 * Fills a synchronization object from a dbt model node: the constructor stores the database name
 * first, then copies name, schema, SQL script and modify date from the node and derives the type
 * from the node's materialization. Description, create date and function type are set to null
 * before the base initialization runs.
 */
using System;
using Brivitro.DBTConnector.Models;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForDBTObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForDBTObject(Node data, string databaseName)
        {
            DatabaseName = databaseName;
            Initialize(data);
        }

        public void Initialize(Node data)
        {
            Name = data.Name;
            Schema = data.Schema;
            Type = GetViewType(data);
            Description = null;
            Definition = data.ScriptSQL;
            ModifyDate = data.ModifyDate;
            CreateDate = null;
            FunctionType = null;

            // Runs last, so the base class sees every property assigned above.
            base.Initialize();
        }

        /// <summary>
        /// Only the exact lower-case values ephemeral, incremental and snapshot get their own type;
        /// anything else, including "table", a different case or null, becomes "VIEW".
        /// </summary>
        public static string GetViewType(Node data)
        {
            switch (data.Materialized)
            {
                case "ephemeral":
                    return "EPHEMERAL";
                case "incremental":
                    return "INCREMENTAL";
                case "snapshot":
                    return "SNAPSHOT";
                default:
                    return "VIEW";
            }
        }
    }
}
