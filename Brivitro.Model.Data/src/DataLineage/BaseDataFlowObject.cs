/*
 * Abstract base for a data-flow endpoint: a direction plus the type, id, schema, name, external id
 * and source of an object. It holds the values only; subclasses fill them from a reader row.
 */
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    public abstract class BaseDataFlowObject : IInitializable
    {
        public string Direction { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public string Source { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectSource { get; set; }

        /// <summary>
        /// Each subclass chooses which reader columns fill these properties. Nothing here sets
        /// them, so they stay null or 0 until a subclass assigns them.
        /// </summary>
        public abstract void Initialize(DbDataReader dbDataReader);
    }
}
