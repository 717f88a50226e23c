/*
 * Maps a metadata source to a MetadataDTO through MetadataDTO.From, but only when the join flags
 * include Metadata.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.Tools;
using System;

namespace Brivitro.Repository.Services.JoinMethods;

public class MetadataJoinMethod
{
    public MetadataDTO JoinMetadata<T>(
    IMetadata metadata,
    params T[] join) where T : struct, Enum
    {
        // A null join returns null before conversion.
        if (join is null)
            return null;

        // The join may use any enum type; it is converted to ObjectsJoins before the flag check.
        if (!EnumTools.HasAnyItem(EnumTools.Convert<T, ObjectsJoins>(join), ObjectsJoins.Metadata))
        {
            return null;
        }

        return MetadataDTO.From(metadata);
    }
}
