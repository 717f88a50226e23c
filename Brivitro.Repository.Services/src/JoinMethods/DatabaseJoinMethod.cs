/*
 * Returns the database DTO linked to an object when the caller's join flags include the database
 * join, and null otherwise. The flags may be of any enum type and are converted to the shared
 * object-join enum before the check.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.Databases.Builders;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.Tools;
using System;

namespace Brivitro.Repository.Services.JoinMethods;

public class DatabaseJoinMethod
{
    public BaseDatabaseDTO JoinDatabase<T>(
        IDatabase baseDatabaseObject,
        T[] join,
        bool hasSourceConnectionViewPermission)
        where T : struct, Enum
    {
        if (EnumTools.HasAnyItem(EnumTools.Convert<T, ObjectsJoins>(join), ObjectsJoins.Database))
        {
            // The two nulls are positional mapper arguments, and the permission flag is passed to
            // the mapper unchanged.
            return new BaseDatabaseDTOMapper().Map<BaseDatabaseDTO>(
                baseDatabaseObject.Database,
                null,
                null,
                hasSourceConnectionViewPermission);
        }

        return null;
    }
}
