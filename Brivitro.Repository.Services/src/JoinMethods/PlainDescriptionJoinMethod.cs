/*
 * Builds a plain-text description DTO from one string, choosing the full and short forms from the
 * join flags after converting them to ObjectsJoins.
 */
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.Tools;
using System;

namespace Brivitro.Repository.Services.JoinMethods;

public class PlainDescriptionJoinMethod
{
    /// <summary>
    /// Returns null unless plain or short plain text is requested; both forms derive from the same
    /// text.
    /// </summary>
    public PlainDescriptionDTO JoinPlainDescription<T>(string plainDescription, params T[] join)
        where T : struct, Enum
    {
        // This is the extension-call form of EnumTools.Convert, and both checks below use its
        // result.
        var joinAsObjectsJoins = join.Convert<T, ObjectsJoins>();
        // This uses HasAnyItem rather than the HasAnyItemExact that DescriptionJoinMethod uses.
        var anyJoinPlainDescription =
            EnumTools.HasAnyItem(joinAsObjectsJoins, ObjectsJoins.DescriptionPlain);
        var anyJoinPlainDescriptionShort =
            EnumTools.HasAnyItem(joinAsObjectsJoins, ObjectsJoins.DescriptionPlainShort);

        if (!anyJoinPlainDescription
            && !anyJoinPlainDescriptionShort)
        {
            return null;
        }

        // Each flag goes to its own builder step, and the DTO is read from PlainDescription after
        // both steps run.
        return new PlainDescriptionDTOBuilder()
            .JoinPlainDescription(plainDescription, anyJoinPlainDescription)
            .JoinShortDescriptionPlain(plainDescription, anyJoinPlainDescriptionShort)
            .PlainDescription;
    }
}
