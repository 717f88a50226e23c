/*
 * A table DTO builder for tables viewed across databases. Before handing off to the base Build, it
 * replaces the caller's showSchema with a value from ShowSchemaService that also weighs the
 * table's database ShowSchema and ShowSchemaOverride settings.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Builders
{
    public class CrossDBTablesEntityDTOBuilder : TablesEntityDTOBuilderObsolete
    {
        public override TablesEntityDTO Build(EntityFrameworkModel.Models.Tables data, bool showSchema, System.Collections.Generic.IEnumerable<EntityFrameworkModel.Models.CustomFields> definitions = null, JoinDefinitions.TablesJoinsEnum.TablesJoins[] join = null, bool isProfilingEnabled = false, bool hasSourceConnectionViewPermission = false, bool includeAIDescription = false, bool hasEditPermission = false)
        {
            // The null-conditional access passes null for both database settings when the table
            // has no Database loaded, instead of throwing.
            showSchema = ShowSchemaService.GetContextShowSchema(data.Database?.ShowSchema, data.Database?.ShowSchemaOverride, showSchema);
            return base.Build(data, showSchema, definitions, join, isProfilingEnabled, hasSourceConnectionViewPermission, includeAIDescription, hasEditPermission);
        }
    }
}
