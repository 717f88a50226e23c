/*
 * Builds a description DTO from an object's formatted and plain description text. It fills only
 * the variants the caller requested through join flags, which arrive as any enum type and are
 * converted to the shared object-join enum before checking.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.Tools;
using System;

namespace Brivitro.Repository.Services.JoinMethods;

public class DescriptionJoinMethod
{
    public DescriptionDTO JoinDescription<T>(
        IDescription data,
        params T[] join)
        where T : struct, Enum
    {
        var joinAsObjectsJoins = EnumTools.Convert<T, ObjectsJoins>(join);
        // Each variant is tested with exact matching, and a null converted array counts as no
        // request.
        var anyJoinDescriptionFormatted = joinAsObjectsJoins?.HasAnyItemExact(ObjectsJoins.DescriptionFormatted) ?? false;
        var anyJoinDescriptionPlain = joinAsObjectsJoins?.HasAnyItemExact(ObjectsJoins.DescriptionPlain) ?? false;
        var anyJoinDescriptionPlainShort = joinAsObjectsJoins?.HasAnyItemExact(ObjectsJoins.DescriptionPlainShort) ?? false;

        // When none of the three is requested, the method returns null without ever reading data,
        // so data may be null in that case.
        if (!anyJoinDescriptionFormatted && !anyJoinDescriptionPlain && !anyJoinDescriptionPlainShort)
        {
            return null;
        }

        // Both plain variants read the same DescriptionPlain source, and each builder step gets
        // its own flag; for example, join = [DescriptionPlainShort] passes false, false, true.
        return new DescriptionDTOBuilder().JoinDescriptionFormatted(data.Description, anyJoinDescriptionFormatted)
            .JoinDescriptionPlain(data.DescriptionPlain, anyJoinDescriptionPlain)
            .JoinShortDescriptionPlain(data.DescriptionPlain, anyJoinDescriptionPlainShort)
            .Description;
    }
}
