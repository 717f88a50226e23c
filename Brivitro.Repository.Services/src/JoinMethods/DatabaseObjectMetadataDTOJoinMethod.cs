/*
 * Wraps an object's metadata in a DTO when the join flags, of any enum type, include Metadata
 * after conversion to ObjectsJoins; otherwise it returns null.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.Tools;
using System;

namespace Brivitro.Repository.Services.JoinMethods;

public class DatabaseObjectMetadataDTOJoinMethod
{
    public DatabaseObjectMetadataDTO JoinMetadata<T>(
        IDatabaseObjectMetadata metadata,
        T[] join) where T : struct, Enum
    {
        // Metadata is wrapped only when explicitly requested.
        if (EnumTools.HasAnyItem(EnumTools.Convert<T, ObjectsJoins>(join), ObjectsJoins.Metadata))
        {
            return new DatabaseObjectMetadataDTO(metadata);
        }

        // Null means the join was not requested, as opposed to an empty DTO.
        return null;
    }
}
