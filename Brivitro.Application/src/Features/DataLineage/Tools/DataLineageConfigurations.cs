/*
 * Holds the lineage limit for ports in one group.
 */
namespace Brivitro.Application.Features.DataLineage.Tools;

internal static class DataLineageConfigurations
{
    /// <summary>
    /// Internal, so only this assembly reads the cap of 20.
    /// </summary>
    public const int MAX_GROUP_PORT_COUNT = 20;
}
