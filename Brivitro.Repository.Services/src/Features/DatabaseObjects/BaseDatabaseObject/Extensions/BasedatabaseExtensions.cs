/*
 * Orders database-object queries, tree rows and grouped linked assets by a display name that
 * includes the schema only when the schema is to be shown.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions
{
    public static class BasedatabaseExtensions
    {
        public static IQueryable<T> OrderByDisplayName<T>(this IQueryable<T> source) where T : Repository.EntityFrameworkModel.Customization.BaseDatabaseObject
        {
            // A non-null override wins, and == true treats a null result as false. Example: with
            // the override null, ShowSchema true, Schema "dbo" and Name "Orders", the key is
            // "dboOrders" with no separator; with the override false, it is "Orders".
            Expression<Func<T, string>> orderByExpression = obj => (obj.Database.ShowSchemaOverride ?? obj.Database.ShowSchema) == true
                ? obj.Schema + obj.Name
                : obj.Name;

            return source.OrderBy(orderByExpression);
        }

        public static IQueryable<ContainerTreeQueryModel> OrderByDisplayName(this IQueryable<ContainerTreeQueryModel> source)
        {
            // Same rule as above, read from the tree row's own flags instead of from a navigated
            // Database.
            Expression<Func<ContainerTreeQueryModel, string>> orderByExpression = obj => (obj.ShowSchemaOverride ?? obj.ShowSchema) == true
                ? obj.Schema + obj.Name
                : obj.Name;

            return source.OrderBy(orderByExpression);
        }

        public static IQueryable<IGrouping<BaseAssetQueryModel, LinkedAssetQueryModel>> Order(this IQueryable<IGrouping<BaseAssetQueryModel, LinkedAssetQueryModel>> source, bool processIsChildImportant = false)
        {
            // Groups with at least one important link sort first. Groups with an important child
            // come next, but only when processIsChildImportant is true. The key's display name,
            // using its container's schema flags, breaks the remaining ties.
            var output = source.OrderByDescending(row => row.Count(x => x.IsImportant == true) > 0);
            if (processIsChildImportant)
            {
                output = output.ThenByDescending(row => row.Count(x => x.IsChildImportant == true) > 0);
            }

            Expression<Func<IGrouping<BaseAssetQueryModel, LinkedAssetQueryModel>, string>> orderByExpression = gr => (gr.Key.Container.ShowSchemaOverride ?? gr.Key.Container.ShowSchema) == true
               ? gr.Key.Schema + gr.Key.Name
               : gr.Key.Name;

            return output.ThenBy(orderByExpression);
        }
    }
}
