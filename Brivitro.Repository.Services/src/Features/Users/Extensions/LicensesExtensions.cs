/*
 * Compares logins without regard to case by lowercasing both sides. The IQueryable methods only
 * add a Where clause, and the query provider evaluates it when the query runs.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Users.Extensions;

public static class LicensesExtensions
{
    /// <summary>
    /// Both Login and login must be non-null, or ToLower throws.
    /// </summary>
    public static bool LoginEquals(this Licenses licenses, string login)
    {
        return licenses.Login.ToLower().Equals(login.ToLower());
    }

    public static IQueryable<Licenses> FilterByLogin(this IQueryable<Licenses> query, string login)
    {
        return query.Where(x => x.Login.ToLower().Equals(login.ToLower()));
    }

    public static IQueryable<Licenses> FilterExceptByLogin(this IQueryable<Licenses> query, string login)
    {
        return query.Where(x => !x.Login.ToLower().Equals(login.ToLower()));
    }
}
