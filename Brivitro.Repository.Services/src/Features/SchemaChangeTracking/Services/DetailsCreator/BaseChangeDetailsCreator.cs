/*
 * Base for the per-object change detail builders, which turn before/current attribute pairs into
 * rows and drop the unchanged ones. Subclasses set operation and implement CreateDetails, and
 * callers read the result through GetDetails.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.DetailsCreator;

public abstract class BaseChangeDetailsCreator
{
    public const string objectType = "Object type";
    public const string subtype = "Subtype";
    public const string definition = "Definition";
    public const string dataLength = "Data length";
    public const string dataType = "Data type";
    public const string ordinalPosition = "Ordinal position";
    protected string operation;

    private bool IsDeleted()
    {
        // Case-insensitive: "Deleted" and "DELETED" both match, and a null operation counts as not
        // deleted.
        return operation?.ToUpper()?.Equals("DELETED") ?? false;
    }

    protected abstract IEnumerable<ChangeDetailsRowDTO> CreateDetails();

    public IEnumerable<ChangeDetailsRowDTO> GetDetails()
    {
        // CreateDetails adds null for every unchanged attribute, and those nulls are removed here.
        return CreateDetails().Where(x => x != null);
    }

    public ChangeDetailsRowDTO GetAttributeDetails(string attribute, string before, string current)
    {
        // A row is produced when before is empty and current is not, or when before is non-empty
        // and differs from current. Example: "int" to "bigint" gives a row, "int" to "int" gives
        // null, and empty to empty gives null.
        if (((string.IsNullOrEmpty(before) && !string.IsNullOrEmpty(current)) ||
             (!string.IsNullOrEmpty(before) && !before.Equals(current))))
        {
            // For a deleted object the two values are passed in swapped order, so the surviving
            // value comes first.
            return IsDeleted()
                ? new ChangeDetailsRowDTO(attribute, current, before)
                : new ChangeDetailsRowDTO(attribute, before, current);
        }
        return null;
    }
}
