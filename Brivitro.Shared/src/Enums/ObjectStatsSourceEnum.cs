/*
 * Names the two sources of object statistics and gives each a display string, returning an empty
 * string for any unnamed value.
 */
namespace Brivitro.Shared.Enums;

public class ObjectStatsSourceEnum
{
    public enum ObjectStatsSource
    {
        Profiling,
        Import
    }

    public static string ValueToString(ObjectStatsSource value)
    {
        return value switch
        {
            ObjectStatsSource.Profiling => "Profiling",
            ObjectStatsSource.Import => "Import",
            _ => string.Empty
        };
    }
}
