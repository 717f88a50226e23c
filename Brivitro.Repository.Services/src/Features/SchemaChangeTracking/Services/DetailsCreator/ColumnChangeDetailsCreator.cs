/*
 * Lists the column attributes whose before and current values differ, one labelled row each.
 * Nullable numbers and flags are turned into strings first so they can go through the shared
 * string comparison. A null change record yields no rows.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.DetailsCreator;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.DetailsCreator;

public class ColumnChangeDetailsCreator : BaseChangeDetailsCreator, IObjectChangeDetailsCreator
{
    public const string columnName = "Column name";
    public const string computedFormula = "Computed formula";
    public const string defaultValue = "Default value";
    public const string isComputed = "Is computed";
    public const string isIdentity = "Is identity";
    public const string itemType = "Item type";
    public const string level = "Level";
    public const string nullable = "Nullable";
    public const string parentId = "Parent id";
    public const string path = "Path";
    private readonly ColumnsChanges columnChanges;

    public ColumnChangeDetailsCreator(ColumnsChanges columnChanges)
    {
        this.columnChanges = columnChanges;
        // Must be set so that the base class can tell whether this change is a deletion and swap
        // the values.
        this.operation = this.columnChanges?.Operation;
    }

    protected override IEnumerable<ChangeDetailsRowDTO> CreateDetails()
    {
        List<ChangeDetailsRowDTO> result = new List<ChangeDetailsRowDTO>();

        // A null record gives an empty list, which GetDetails passes through as no rows.
        if (columnChanges == null)
        {
            return result;
        }

        // Every attribute is added even when unchanged. The null rows this produces are filtered
        // out later by GetDetails, so the order of these calls is the order of the visible rows.
        result.Add(GetAttributeDetails(columnName, columnChanges.BeforeColumnName, columnChanges.ColumnName));
        result.Add(GetAttributeDetails(computedFormula, columnChanges.BeforeComputedFormula,
            columnChanges.ComputedFormula));
        result.Add(GetAttributeDetails(dataLength, columnChanges.BeforeDataLength, columnChanges.DataLength));
        result.Add(GetAttributeDetails(dataType, columnChanges.BeforeDatatype, columnChanges.Datatype));
        result.Add(GetAttributeDetails(defaultValue, columnChanges.BeforeDefaultValue, columnChanges.DefaultValue));
        // A null before value becomes a null string, so any non-empty current text is reported.
        // Example: BeforeIsComputed null and IsComputed false gives a row with an empty before
        // value and "False".
        result.Add(GetAttributeDetails(isComputed, columnChanges.BeforeIsComputed?.ToString(),
            columnChanges.IsComputed.ToString()));
        result.Add(GetAttributeDetails(isIdentity, columnChanges.BeforeIsIdentity?.ToString(),
            columnChanges.IsIdentity.ToString()));
        result.Add(GetAttributeDetails(itemType, columnChanges.BeforeItemType, columnChanges.ItemType));
        result.Add(GetAttributeDetails(level, columnChanges.BeforeLevel?.ToString(), columnChanges.Level.ToString()));
        result.Add(GetAttributeDetails(nullable, columnChanges.BeforeNullable?.ToString(),
            columnChanges.Nullable.ToString()));
        result.Add(GetAttributeDetails(ordinalPosition, columnChanges.BeforeOrdinalPosition?.ToString(),
            columnChanges.OrdinalPosition.ToString()));
        // Both sides use ?. here, so a parent id that is null before and after produces no row.
        result.Add(GetAttributeDetails(parentId, columnChanges.BeforeParentId?.ToString(),
            columnChanges.ParentId?.ToString()));
        result.Add(GetAttributeDetails(path, columnChanges.BeforePath, columnChanges.Path));

        return result;
    }
}
