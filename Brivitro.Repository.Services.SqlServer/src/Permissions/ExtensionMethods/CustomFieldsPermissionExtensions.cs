/*
 * Limits a custom-field query by the current user's documentation-view permission, looked up in
 * four cached permission tables for repository, databases, domains and areas. The check becomes
 * part of the query, so it runs when the query is enumerated.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Settings;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.ExtensionMethods
{
    public static class CustomFieldsPermissionExtensions
    {
        /// <summary>
        /// The predicate never reads the custom field, so either every row passes or none does.
        /// Rows pass when any of the four tables has a row for this user with DocumentationView
        /// equal to 1.
        /// </summary>
        public static IQueryable<CustomFields> FilterByClassificationView(
            this IQueryable<CustomFields> source, RepositoryDbContext repositoryDbContext, ICurrentUserService currentUserService)
        {
            // If the user has no matching permission row, the result is empty even when the source
            // holds rows.
            return source.Where(cf =>
                // dal view => ma widocznosc
                repositoryDbContext.CachePermissionsRepositoryFull
                    .Any(x => x.UserId == currentUserService.Id && x.DocumentationView == 1)
                // dal view => ma widocznosc
                || repositoryDbContext.CachePermissionsDatabasesFull
                    .Any(x => x.UserId == currentUserService.Id && x.DocumentationView == 1)
                // dal view => ma widocznosc
                || repositoryDbContext.CachePermissionsDomainsFull
                    .Any(x => x.UserId == currentUserService.Id && x.DocumentationView == 1)
                // dal view => ma widocznosc
                || repositoryDbContext.CachePermissionsAreasFull
                    .Any(x => x.UserId == currentUserService.Id && x.DocumentationView == 1));
        }
    }
}
