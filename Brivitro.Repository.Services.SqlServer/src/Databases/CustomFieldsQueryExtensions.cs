using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Databases;

public static class CustomFieldsQueryExtensions
{
    /// <summary>
    /// The custom field definitions shown on one object of the given kind (those whose visibility
    /// flag for that kind is set), in their ordinal order. The object id names the object the
    /// definitions are read for; visibility is set per kind, so every object of a kind gets the
    /// same list.
    /// </summary>
    public static Task<List<CustomFields>> GetSingleObjectCustomFields(this IQueryable<CustomFields> query, int objectId,
        CustomFieldObjectClass objectClass, CancellationToken ct = default)
    {
        return query
            .Where(GetVisibilityPredicate(objectClass))
            .OrderBy(x => x.OrdinalPosition)
            .ThenBy(x => x.CustomFieldId)
            .ToListAsync(ct);
    }

    private static System.Linq.Expressions.Expression<Func<CustomFields, bool>> GetVisibilityPredicate(CustomFieldObjectClass objectClass)
    {
        return objectClass switch
        {
            CustomFieldObjectClass.Database => x => x.DocumentationVisibility == true,
            _ => throw new ArgumentOutOfRangeException(nameof(objectClass), objectClass, null)
        };
    }
}
