/*
 * Wraps a two-value enum, Domain as 0 and Area as 1, inside a static class.
 */
namespace Brivitro.Repository.Services.Features.Domains.Enums;

public static class ContainerType
{
    public enum ContainerTypeEnum
    {
        Domain = 0,
        Area = 1
    }
}
