/*
 * Null-tolerant helpers on SchemaDataSourceDTO that hand its fields to shared services. A null
 * source passes nulls onward, so the services decide the result for it.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.CommonModels.Models.Features.DataSources;

namespace Brivitro.Repository.Services.Features.Databases.Extensions;
public static class SchemaDataSourceDTOExtensions
{
    public static bool GetShowSchema(this SchemaDataSourceDTO? schemaDataSource)
    {
        return ShowSchemaService.GetShowSchema(schemaDataSource?.ShowSchema, schemaDataSource?.ShowSchemaOverride);
    }

    public static ValueNameDTO? GetDataSourceType(this SchemaDataSourceDTO? schemaDataSource)
    {
        return ClassService.GetClass(schemaDataSource?.Class);
    }
}
