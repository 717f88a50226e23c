/*
 * Abstract base for a processing step in lineage: its name and external id, the type, id and
 * external id of the processor, its script and source, and three description variants. Subclasses
 * must implement Initialize to load these from one reader row.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    public abstract class BaseDataProcessObject : IInitializable
    {
        public string Name { get; set; }
        public string ExternalId { get; set; }
        public string ProcessorType { get; set; }
        public int ProcessorId { get; set; }
        public string ProcessorExternalId { get; set; }
        public string Script { get; set; }
        public string Source { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }

        /// <summary>
        /// No property is assigned here, so a subclass that skips one leaves it at null or 0.
        /// </summary>
        public abstract void Initialize(DbDataReader data);
    }
}
