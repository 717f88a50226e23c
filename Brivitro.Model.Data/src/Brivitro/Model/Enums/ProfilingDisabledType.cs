/*
 * Names two kinds, Distribution (0) and Values (1). Their numbers come from declaration order, so
 * inserting a member earlier would shift them.
 */
namespace Brivitro.Model.Enums
{
    public enum ProfilingDisabledType
    {
        Distribution,
        Values
    }
}
