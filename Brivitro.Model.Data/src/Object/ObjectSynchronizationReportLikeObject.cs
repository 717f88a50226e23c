/*
 * Adds FolderExternalId and ParentExternalId to the synchronization record.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationReportLikeObject : ObjectSynchronizationObject, IInitializable
    {
        /// <summary>
        /// This ExternalId hides the inherited one; code holding the base type reads and writes a
        /// separate value.
        /// </summary>
        public string ExternalId { get; set; }

        public string FolderExternalId { get; set; }
        public string ParentExternalId { get; set; }

        public ObjectSynchronizationReportLikeObject()
        {
        }

    }
}
