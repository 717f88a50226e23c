using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Domains;

/// <summary>
/// The object type strings that link rows (domain and area links) store for linked objects.
/// </summary>
public static class LinkerObjectTypeHelpers
{
    public static readonly string Term = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
}
