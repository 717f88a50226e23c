/*
 * Carries one Dataverse dependency as nine plain strings for the referencing and referenced sides.
 * DependencySynchronizationForDataverseObject copies these into the shared dependency shape.
 */
using Cassandra;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;
using Google.Cloud.BigQuery.V2;
using System.Data.Common;

namespace Brivitro.Model.Data.Dependencies
{
    public class DataverseDependencyWrapper
    {
        public string ReferencingEntityName { get; set; }
        /// <summary>
        /// Becomes ReferencingSchemaName in the synchronization object; the referenced side has no
        /// schema property here.
        /// </summary>
        public string ReferencingEntitySchemaName { get; set; }
        public string ReferencingType { get; set; }
        public string ReferencingDatabase { get; set; }
        public string ReferencingServer { get; set; }
        public string ReferencedEntityName { get; set; }
        public string ReferencedType { get; set; }
        public string ReferencedServer { get; set; }
        public string ReferencedDatabase { get; set; }
    }
}
