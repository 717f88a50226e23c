/*
 * Builds keys by stripping spaces, so ("Data Set", 5) gives "DataSet_5".
 */
namespace Brivitro.Application.Features.DataLineage.Creators;

public static class DataLineageKeyCreator
{
    public static string GetKey(string name, int id)
    {
        return $"{name.Replace(" ", string.Empty)}_{id}";
    }
}
