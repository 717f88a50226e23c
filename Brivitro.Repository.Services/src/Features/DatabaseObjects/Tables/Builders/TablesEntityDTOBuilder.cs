/*
 * Assembles a TablesEntityDTO step by step from a Tables entity row and related lookups such as
 * data sources, column maps and permission maps. Each Set method writes into the single dto held
 * by the builder and returns the builder, so calls chain and Build hands back that same instance.
 * Most setters quietly skip on null or missing input and leave the property at its default, so
 * callers can chain without checking first. Call order matters only where two setters write the
 * same property: SetCustomFields and SetCustomFieldsWithDefinitions both assign CustomFields, so
 * the later call wins.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.DataSources.Builders;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Helpers.Extensions.CollectionExtension;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Services;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Builders
{
    public class TablesEntityDTOBuilder
    {
        /// <summary>
        /// The one DTO every setter mutates. Build returns it without copying, so setter calls made
        /// after Build still change the returned object.
        /// </summary>
        private readonly TablesEntityDTO dto = new TablesEntityDTO();

        public TablesEntityDTO Build() => dto;

        /// <summary>
        /// showSchema comes from the data source's ShowSchema flag and its override; a null
        /// dataSource passes two nulls to ShowSchemaService. DisplayName includes the Title, and
        /// DisplayNameWithoutTitle is built the same way but without it. A null data leaves the DTO
        /// untouched.
        /// </summary>
        public TablesEntityDTOBuilder SetBaseData(Brivitro.Repository.EntityFrameworkModel.Models.Tables data, SimpleDataSourceModel dataSource)
        {
            if (data == null)
            {
                return this;
            }

            bool showSchema = ShowSchemaService.GetShowSchema(dataSource?.ShowSchema, dataSource?.ShowSchemaOverride);
            dto.Id = data.Id;
            dto.Class = ClassService.GetClass(data.ObjectType);
            dto.Type = TypeService.GetType(data.ObjectType, data.Subtype);
            dto.DisplayName = DisplayNameHelper.GetDisplayName(data.Schema, data.Name, data.Title, showSchema);
            dto.DisplayNameWithoutTitle = DisplayNameHelper.GetDisplayName(data.Schema, data.Name, showSchema: showSchema);
            dto.Name = data.Name;
            dto.Schema = data.Schema;
            dto.Title = data.Title;
            dto.Source = SourceService.GetSource(data.Source);
            dto.Status = StatusService.GetStatus(data.Status);
            dto.DatabaseId = data.DatabaseId;
            dto.Location = data.Location;

            return this;
        }

        public TablesEntityDTOBuilder SetBaseData(Brivitro.Repository.EntityFrameworkModel.Models.Tables data, IEnumerable<SimpleDataSourceModel> dataSources)
        {
            // Picks the data source whose Id equals the table's DatabaseId. When the list is null
            // or nothing matches, it delegates with a null data source, and the schema setting is
            // then decided from nulls alone.
            SimpleDataSourceModel? dataSource = dataSources?.FirstOrDefault(dataSource => dataSource.Id == data?.DatabaseId);
            return SetBaseData(data, dataSource);
        }

        public TablesEntityDTOBuilder SetMetadata(Brivitro.Repository.EntityFrameworkModel.Models.Tables data)
        {
            if (data == null)
            {
                return this;
            }

            dto.Metadata = new DatabaseObjectMetadataDTO(data);
            
            return this;
        }

        public TablesEntityDTOBuilder SetDescription(Brivitro.Repository.EntityFrameworkModel.Models.Tables data)
        {
            if (data == null)
            {
                return this;
            }

            // The formatted and plain description texts are merged into one description object by
            // DescriptionDTOBuilder.
            dto.Description = new DescriptionDTOBuilder()
                .JoinDescriptionFormatted(data.Description)
                .JoinDescriptionPlain(data.DescriptionPlain)
                .Description;

            return this;
        }

        public TablesEntityDTOBuilder SetDescriptionSource(Brivitro.Repository.EntityFrameworkModel.Models.Tables data)
        {
            if (data == null)
            {
                return this;
            }

            dto.DescriptionSource = new PlainDescriptionDTOBuilder()
                .JoinPlainDescription(data.DescriptionSource)
                .PlainDescription;

            return this;
        }

        public TablesEntityDTOBuilder SetDescriptionAI(Brivitro.Repository.EntityFrameworkModel.Models.Tables data, bool hasAILicense)
        {
            // Without an AI licence, DescriptionAi keeps its default even when the row holds AI
            // text.
            if (data == null || !hasAILicense)
            {
                return this;
            }

            dto.DescriptionAi = DescriptionAiDTOBuilder.Build(data.DescriptionAi, data.DescriptionAiBy, data.DescriptionAiCreationDate);

            return this;
        }

        public TablesEntityDTOBuilder SetCustomFields(Brivitro.Repository.EntityFrameworkModel.Models.Tables data, IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.CustomFields> definitions)
        {
            if (data == null)
            {
                return this;
            }

            // Writes the same CustomFields property as SetCustomFieldsWithDefinitions, so
            // whichever runs last decides the result.
            dto.CustomFields = new CustomFieldJoinMethod()
                .JoinCustomFields(definitions, data);

            return this;
        }

        public TablesEntityDTOBuilder SetCustomFieldsWithDefinitions(Brivitro.Repository.EntityFrameworkModel.Models.Tables data, IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.CustomFields> definitions)
        {
            if (data == null)
            {
                return this;
            }

            dto.CustomFields = new CustomFieldJoinMethod()
                .JoinCustomFieldsWithDefinitions(definitions, data);

            return this;
        }

        public TablesEntityDTOBuilder SetDatabase(SimpleDataSourceModel dataSource)
        {
            if (dataSource == null)
            {
                return this;
            }

            dto.SimpleDatabase = new SimpleDataSourceDTOBuilder()
                .SetBaseData(dataSource)
                .Build();

            return this;
        }

        public TablesEntityDTOBuilder SetDatabase(int? dataSourceId, IEnumerable<SimpleDataSourceModel> dataSources)
        {
            SimpleDataSourceModel? dataSource = dataSources?.FirstOrDefault(dataSource => dataSource.Id == dataSourceId);
            return SetDatabase(dataSource);
        }

        public TablesEntityDTOBuilder SetLinkedContainer(LinkedContainersDTO? data)
        {
            // Unlike most setters, this assigns even a null, so passing null clears an earlier
            // value.
            dto.LinkedContainers = data;
            return this;
        }

        public TablesEntityDTOBuilder SetRating(RatingDTO? data)
        {
            // Also assigns null as given, clearing any earlier rating.
            dto.Rating = data;
            return this;
        }

        public TablesEntityDTOBuilder SetColumns(IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Columns>? data)
        {
            // A null or empty list leaves Columns at its default instead of setting an empty
            // sequence.
            if (data.IsNullOrEmpty())
            {
                return this;
            }

            // Select is lazy, so each column DTO, with its keys from UniqueConstraintsColumns, is
            // built only when Columns is enumerated. Every enumeration builds fresh DTOs from the
            // source list.
            dto.Columns = data.Select(column => 
                new ColumnDTOBuilder()
                    .SetBaseData(column)
                    .SetKeys(column.UniqueConstraintsColumns)
                    .Build()
            );

            return this;
        }

        public TablesEntityDTOBuilder SetColumns(int tableId, IDictionary<int, List<Brivitro.Repository.EntityFrameworkModel.Models.Columns>> data)
        {
            // The dictionary is keyed by table id. A table with no entry leaves Columns unset, and
            // an entry with an empty list does the same through the overload below.
            bool value = data.TryGetValue(tableId, out List<Brivitro.Repository.EntityFrameworkModel.Models.Columns>? columns);
            if (!value)
            {
                return this;
            }

            return SetColumns(columns);
        }

        public TablesEntityDTOBuilder SetTableStats(Brivitro.Repository.EntityFrameworkModel.Models.Tables? data, IDictionary<int, bool> profilingPermissions)
        {
            // Stats are joined only when profilingPermissions holds true under data.TableId. A
            // missing key and a false value are treated alike and leave TableStatsContainer unset.
            if (data is null || !profilingPermissions.TryGetValue(data.TableId, out bool permission) || !permission)
            {
                return this;
            }

            dto.TableStatsContainer = new TableStatsJoinMethod()
                .JoinTableStats(data);

            return this;
        }

        public TablesEntityDTOBuilder SetPermissions(int tableId, IDictionary<int, RoleAction[]> permissions)
        {
            // A missing map, a missing table id or an empty action array leaves Permissions null
            // rather than a false flag. For example, actions containing DocumentationEdit give
            // HasDocumentationEdit true, and other non-empty actions give false.
            if (permissions == null || !permissions.TryGetValue(tableId, out RoleAction[]? roleActions) || !roleActions.Any())
            {
                return this;
            }

            dto.Permissions = new CollectionPermissionDTO 
            { 
                HasDocumentationEdit = roleActions.Contains(RoleAction.DocumentationEdit)
            };

            return this;
        }

        public TablesEntityDTOBuilder SetScript(Brivitro.Repository.EntityFrameworkModel.Models.Tables data, bool hasPermissions)
        {
            // data must not be null here, since Definition is read directly. A blank definition or
            // a lack of permission leaves Script unset.
            if (!hasPermissions || string.IsNullOrWhiteSpace(data.Definition))
            {
                return this;
            }

            dto.Script = new ScriptDTO(data.Definition);

            return this;
        }

        public TablesEntityDTOBuilder SetEmbedUrl(Brivitro.Repository.EntityFrameworkModel.Models.Tables data)
        {
            // Both links are copied only as a pair. For example, a non-blank EmbedUrl with an
            // empty Url leaves both EmbedUrl and Url unset.
            if (!string.IsNullOrWhiteSpace(data.EmbedUrl) && !string.IsNullOrWhiteSpace(data.Url))
            {
                dto.EmbedUrl = data.EmbedUrl;
                dto.Url = data.Url;
            }

            return this;
        }

        public TablesEntityDTOBuilder SetParentObject(SimpleAssetDTO parentObject)
        {
            if (parentObject != null)
            {
                dto.ParentObject = parentObject;
            }

            return this;
        }

        public TablesEntityDTOBuilder SetBadgeDefinitions(List<BadgeForObjectDto> badgeDefinitions)
        {
            if (badgeDefinitions != null)
            {
                // The list is wrapped in a BadgeDefinitionsContainer. A null list keeps any
                // container set earlier.
                dto.BadgeDefinitions = new BadgeDefinitionsContainer(badgeDefinitions);
            }

            return this;
        }
    }
}
