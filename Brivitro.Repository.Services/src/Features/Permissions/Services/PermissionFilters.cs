/*
 * Provides chainable query filters over Permissions rows. Each filter is an extension on
 * IQueryable that adds one Where clause and returns the query, so nothing runs until the query is
 * enumerated. The scope of a row is read from its ObjectType string together with its DatabaseId.
 * A REPOSITORY row stands for access across the whole repository, so it passes every scope filter
 * that names it.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.DTO;

namespace Brivitro.Repository.Services.Features.Permissions.Services
{
    public static class PermissionFilters
    {
        public static IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> FilterByUserId(this IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> source, int userId)
        {
            // A permission applies to a user either directly through UserId or through any user
            // group whose membership contains that user; e.g. user 5 matches a row with UserId 5
            // and also a group row whose group includes user 5.
            return source.Where(x => (x.UserId == userId) || (x.UserGroup.UsersUserGroups.Select(x=>x.UserId).Contains(userId)));
        }

        public static IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> FilterByDatabaseOrRepository(this IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> source)
        {
            // DATABASE and REPORTING rows count only when they carry a DatabaseId, whereas
            // REPOSITORY rows pass whether or not they carry one.
            return source.Where(x => (x.DatabaseId != null && (x.ObjectType.Equals("DATABASE") || x.ObjectType.Equals("REPORTING"))) || x.ObjectType.Equals("REPOSITORY"));
        }

        public static IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> FilterByGlossaryOrRepository(this IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> source)
        {
            return source.Where(x => (x.ObjectType.Equals("GLOSSARY") && x.DatabaseId != null) || x.ObjectType.Equals("REPOSITORY"));
        }

        public static IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> FilterByRepository(this IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> source)
        {
            return source.Where(x =>  x.ObjectType.Equals("REPOSITORY"));
        }

        public static IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> FilterByAction(this IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> source, string action)
        {
            return source.Where(x => x.Role.RoleActions.Any(y => y.ActionCode.Equals(action)));
        }

        public static IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> FilterByMultipleActions(this IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> source, IEnumerable<string> actions)
        {
            // A row passes when its role grants at least one of the listed action codes; an empty
            // list matches no rows.
            return source.Where(x => x.Role.RoleActions.Any(y => actions.Contains(y.ActionCode)));
        }

        public static IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> FilterByProvidedObjectIdsOrRepository(this IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> source, IList<int> ids)
        {
            return source.Where(x => ids.Contains((int)x.DatabaseId) || x.ObjectType.Equals("REPOSITORY"));
        }

        public static IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> FilterByProvidedObjectIdOrRepository(this IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> source, int id)
        {
            return source.Where(x => (int)x.DatabaseId == id || x.ObjectType.Equals("REPOSITORY"));
        }
    }
}
