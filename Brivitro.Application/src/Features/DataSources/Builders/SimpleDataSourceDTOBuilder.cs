/*
 * Fills a SimpleDataSourceDTO from a SimpleDataSourceModel, copying its fields and adding a
 * display name for its database class; callers chain SetBaseData and then Build.
 */
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataSources.Builders;

public class SimpleDataSourceDTOBuilder
{
    /// <summary>
    /// Created up front, so Build returns an empty DTO when SetBaseData got null or was never
    /// called, and every Build call returns this same instance.
    /// </summary>
    private readonly SimpleDataSourceDTO dto = new();

    public SimpleDataSourceDTO Build()
    {
        return dto;
    }

    public SimpleDataSourceDTOBuilder SetBaseData(SimpleDataSourceModel dataSource)
    {
        if (dataSource is null)
        {
            return this;
        }

        dto.Id = dataSource.Id;
        dto.Name = dataSource.Name;
        dto.Title = dataSource.Title;
        dto.Class = dataSource.Class;
        dto.Host = dataSource.Host;
        dto.Type = dataSource.Type;
        // An unrecognised Class gives no class (the default display name) instead of throwing.
        dto.TypeDisplayName =
            SharedDatabaseClassEnum.TypeToStringForDisplay(
                SharedDatabaseClassEnum.StringToType(dataSource.Class, throwExceptionIfNotFound: false));
        dto.DisplayName = dataSource.DisplayName;

        return this;
    }
}
