/*
 * Supplies a nullable database type, a required object type and custom connector details: a flag,
 * a file path and an optional id.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Scheduler
{
    public interface ISchedulerDatabaseModel
    {
        SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; }
        SharedObjectTypeEnum.ObjectType ObjectTypeEnum { get; }
        bool IsCustomConnector { get; }
        string CustomConnectorFilePath { get; }
        int? CustomConnectorId { get; }
    }
}
