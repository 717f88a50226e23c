/*
 * Chooses a relationship service implementation from the relationship direction. Each call builds
 * a fresh instance and passes the same four dependencies to whichever class is chosen. Callers
 * must be ready for a null result, because only the Referencing and Referenced values produce a
 * service.
 */
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Relationships.Services;
using Sieve.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Factories
{
    public static class RelationshipsServiceFactory
    {
        /// <summary>
        /// No instance is cached or shared, so two calls with the same type return two separate
        /// services over whatever context the caller passes in.
        /// </summary>
        public static IRelatioshipsService GetService(
            RelationshipTypeEnum type,
            RepositoryDbContext repository,
            ICurrentUserService currentUserService,
            ISieveProcessor sieveProcessor,
            IGlobalPermissionsRepository globalPermissionsRepository)
        {
            switch (type)
            {
                case RelationshipTypeEnum.Referencing:
                    return new ReferencingObjectRelationshipsService(repository, currentUserService, sieveProcessor, globalPermissionsRepository);
                case RelationshipTypeEnum.Referenced:
                    return new ReferencedObjectRelationshipsService(repository, currentUserService, sieveProcessor, globalPermissionsRepository);
                // Any other enum value, including one cast from an out-of-range integer, returns
                // null rather than throwing.
                default:
                    return null;
            }
        }
    }
}
