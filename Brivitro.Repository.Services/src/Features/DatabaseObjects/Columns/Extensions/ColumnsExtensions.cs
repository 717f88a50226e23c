/*
 * Query helpers for columns: one eagerly loads each column's table and report together with their
 * databases, and two give the default ordering, for database queries and for in-memory sequences.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Extensions
{
    using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;

    public static class ColumnsExtensions
    {
        public static IQueryable<Columns> JoinObjectsWithDatabase(this IQueryable<Columns> source)
        {
            return source.Include(x => x.Table)
                .ThenInclude(x => x.Database)
                .Include(x => x.Report)
                .ThenInclude(x => x.Database);
        }

        public static IQueryable<Columns> DefaultSort(this IQueryable<Columns> source)
        {
            return source
                .OrderBy(x => x.Level)
                .ThenBy(x => x.Sort)
                .ThenBy(x => x.OrdinalPosition ?? 99999)
                .ThenBy(x => x.Path);
        }

        public static IEnumerable<Columns> DefaultSort(this IEnumerable<Columns> source)
        {
            // Unlike the query version, this ordering does not start with Level.
            return source
                .OrderBy(x => x.Sort)
                .ThenBy(x => x.OrdinalPosition ?? 99999)
                .ThenBy(x => x.Path);
        }
    }
}
