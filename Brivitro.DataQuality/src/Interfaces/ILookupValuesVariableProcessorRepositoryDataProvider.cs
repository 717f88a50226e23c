namespace Brivitro.DataQuality.Interfaces;

/// <summary>
/// Reads from the repository the lookup linked to a column and its approved values, for rules that test
/// column values against a lookup.
/// </summary>
public interface ILookupValuesVariableProcessorRepositoryDataProvider
{
    int? GetLinkedLookupId(int columnId);

    List<string> GetLookupApprovedValues(int lookupId);
}
