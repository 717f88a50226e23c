/*
 * Reuses MongoDBSupport for every capability and filter setting. It overrides only the display
 * name, enum type, type value and documentation link, so the connector is tagged DOCUMENTDB.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class DocumentDBSupport : MongoDBSupport, IDatabaseSupportShared
    {
        public override string FriendlyDisplayName
            => "Amazon DocumentDB";

        public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.DocumentDB;

        public override string TypeValue
            => "DOCUMENTDB";

        public override string DocumentationLink
            => "https://brivitro.com/docs/amazon-documentdb?utm_source=App&utm_medium=App";
    }
}
