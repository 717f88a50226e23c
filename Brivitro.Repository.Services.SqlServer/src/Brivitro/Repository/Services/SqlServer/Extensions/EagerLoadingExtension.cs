/*
 * Adds eager loading to a query from a caller's array of join enum values. The values are
 * converted to ObjectsJoins, and each join that the include manager supports for the entity type
 * is applied in array order. A null array, or a null conversion result, returns the query
 * unchanged.
 */
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.JoinIncludes;
using Brivitro.Repository.Services.Tools;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Extensions
{
	public static class EagerLoadingExtension
    {
        public static IQueryable<T> EagerLoading<T, TEnum>(this IQueryable<T> source, TEnum[] joins = null)
             where T : class
             where TEnum : struct, Enum
        {
            if (joins == null)
                return source;

            var manager = JoinIncludesFactory.Get();
            var dataJoins = EnumTools.Convert<TEnum, ObjectsJoins>(joins);
            if (dataJoins == null)
                return source;

            foreach (var join in dataJoins)
            {
                // Joins the manager does not register for T are skipped silently, so an
                // unsupported join never fails the query.
                if (manager.Has<T>(join))
                    source = manager.Invoke(source, join);
            }

            return source;
        }
    }
}
