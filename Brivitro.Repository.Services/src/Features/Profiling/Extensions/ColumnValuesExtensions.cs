/*
 * Orders profiled column values for a listing. Modes "T" and "A" sort by row count, largest first;
 * any other mode sorts by the value itself.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Profiling.Extensions;

public static class ColumnValuesExtensions
{
  public static IOrderedQueryable<ColumnValues> Order(this IQueryable<ColumnValues> source, string mode)
  {
    // A null mode, or any other string, takes the ascending value order.
    if (mode?.Equals("T") == true || mode?.Equals("A") == true)
    {
      return source.OrderByDescending(x => x.RowCount);
    }
    else
    {
      return source.OrderBy(x => x.Value);
    }
  }
}
