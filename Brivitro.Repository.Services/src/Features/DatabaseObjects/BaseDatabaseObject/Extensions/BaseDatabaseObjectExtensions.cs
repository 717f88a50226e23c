/*
 * Adds two reusable filters for database-object queries: one drops objects by name, and one keeps
 * a single object type.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions
{
    public static class BaseDatabaseObjectExtensions
    {
        public static IQueryable<T> Exclude<T>(this IQueryable<T> source, IEnumerable<string> names) where T : Repository.EntityFrameworkModel.Customization.BaseDatabaseObject
        {
            // A null or empty name list returns the query untouched instead of adding a condition.
            if (names == null || names.Count() == 0)
                return source;

            return source.Where(x => !names.Contains(x.Name));
        }

        public static IQueryable<T> ObjectTypeFilter<T>(this IQueryable<T> source, Shared.Enums.SharedObjectTypeEnum.ObjectType objectType) where T : Repository.EntityFrameworkModel.Customization.BaseDatabaseObject
        {
            // The enum is converted by TypeToString, so the comparison runs against that string
            // form.
            return source.Where(x => x.ObjectType.Equals(Shared.Enums.SharedObjectTypeEnum.TypeToString(objectType)));
        }
    }
}
