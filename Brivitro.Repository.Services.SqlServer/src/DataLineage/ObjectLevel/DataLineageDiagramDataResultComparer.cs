using Brivitro.Repository.EntityFrameworkModel.Models.Query;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.ObjectLevel;

/// <summary>
/// Two lineage rows are the same link when object, class, process and direction match, the rule
/// the lazy walks use when they add rows. Class and direction compare ordinally, and two missing
/// values count as equal.
/// </summary>
public class DataLineageDiagramDataResultComparer : IEqualityComparer<DataLineageDiagramDataResult>
{
    public bool Equals(DataLineageDiagramDataResult x, DataLineageDiagramDataResult y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }
        if (x is null || y is null)
        {
            return false;
        }
        return x.ObjectId == y.ObjectId
            && string.Equals(x.ObjectClass, y.ObjectClass, StringComparison.Ordinal)
            && x.ProcessId == y.ProcessId
            && string.Equals(x.Direction, y.Direction, StringComparison.Ordinal);
    }

    public int GetHashCode(DataLineageDiagramDataResult obj)
    {
        return HashCode.Combine(obj.ObjectId, obj.ObjectClass, obj.ProcessId, obj.Direction);
    }
}
