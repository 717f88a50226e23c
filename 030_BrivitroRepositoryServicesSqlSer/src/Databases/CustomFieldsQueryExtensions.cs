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
            CustomFieldObjectClass.Table => x => x.TableVisibility == true,
            CustomFieldObjectClass.Column => x => x.ColumnVisibility == true,
            CustomFieldObjectClass.Procedure => x => x.ProcedureVisibility == true,
            CustomFieldObjectClass.Parameter => x => x.ParameterVisibility == true,
            CustomFieldObjectClass.Trigger => x => x.TriggerVisibility == true,
            CustomFieldObjectClass.Key => x => x.KeyVisibility == true,
            CustomFieldObjectClass.Relation => x => x.RelationVisibility == true,
            CustomFieldObjectClass.Report => x => x.ReportVisibility == true,
            CustomFieldObjectClass.Lookup => x => x.LookupVisibility == true,
            CustomFieldObjectClass.LookupValue => x => x.LookupValueVisibility == true,
            CustomFieldObjectClass.Term => x => x.TermVisibility == true,
            CustomFieldObjectClass.Domain => x => x.DomainVisibility == true,
            CustomFieldObjectClass.Area => x => x.AreaVisibility == true,
            CustomFieldObjectClass.ColumnLineage => x => x.ColumnLineageVisibility == true,
            _ => throw new ArgumentOutOfRangeException(nameof(objectClass), objectClass, null)
        };
    }
}
