/*
 * Carries the connection settings a scheduler needs for one database: host, user, whether a
 * password is saved, type, class, authentication and optional custom connector details.
 */
using Brivitro.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.Model.Data.Scheduler
{
    public class SchedulerDatabaseModel : ISchedulerDatabaseModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Host { get; set; }
        public string User { get; set; }
        public bool PasswordSaved { get; set; }
        /// <summary>
        /// Nullable, so the database type can be left unset. The non-nullable enum properties below
        /// default to their zero value instead.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; set; }

        public AuthenticationTypeEnum AuthenticationType { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum { get; set; }

        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass { get; set; }

        public bool IsCustomConnector { get; set; }

        public string CustomConnectorFilePath { get; set; }

        public int? CustomConnectorId { get; set; }
    }
}
