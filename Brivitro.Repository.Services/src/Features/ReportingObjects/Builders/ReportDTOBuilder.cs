/*
 * Assembles a ReportDTO step by step from a report entity and its related data. Each Set method
 * writes into one private DTO and returns the builder so calls can be chained, and Build hands
 * back that same DTO. Most setters return without changes when their input is null, so earlier
 * values stay in place. Overloads that take a data-source list pick the entry whose Id matches and
 * forward to the single-source version. A second, obsolete class builds a ReportDTO from a generic
 * database object through its base builder.
 */
using Brivitro.Application.Features.DataSources.Builders;
using Brivitro.CommonModels.Models.DataSources;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.ReportingObjects.DTO;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Tools;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.ReportingObjects.Builders
{
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
    public class ReportDTOBuilder
    {
        /// <summary>
        /// The one DTO every setter mutates. Build returns it without copying, so reusing a builder
        /// for a second report writes into the first report's DTO.
        /// </summary>
        readonly ReportDTO dto = new ReportDTO();

        public ReportDTO Build()
        {
            return dto;
        }

        /// <summary>
        /// Fills identity, naming, classification, source and status from the report. A null report
        /// leaves the DTO unchanged.
        /// </summary>
        public ReportDTOBuilder SetBaseData(Reports data, SimpleDataSourceModel dataSource)
        {
            if (data == null)
            {
                return this;
            }
            // Schema visibility comes from the data source's setting and its override. With no
            // data source, both arguments passed are null.
            bool showSchema = Application.Common.Tools.ShowSchemaService.GetShowSchema
                (dataSource?.ShowSchema, dataSource?.ShowSchemaOverride);
            dto.Id = data.Id;
            dto.Class = Application.Common.Tools.ClassService.GetClass(data.ObjectType);
            dto.Type = Application.Common.Tools.TypeService.GetType(data.ObjectType, objectSubType: data.Subtype);
            // Both display names use the same showSchema flag. Only this one includes the title,
            // and the next line omits it.
            dto.DisplayName = DisplayNameHelper.GetDisplayName(data.Schema, data.Name, data.Title, showSchema);
            dto.DisplayNameWithoutTitle = DisplayNameHelper.GetDisplayName(data.Schema, data.Name, showSchema: showSchema);
            dto.Name = data.Name;
            dto.Schema = data.Schema;
            dto.Title = data.Title;
            dto.Source = Application.Common.Tools.SourceService.GetSource(data.Source);
            dto.Status = Application.Common.Tools.StatusService.GetStatus(data.Status);
            dto.DatabaseId = data.DatabaseId;
            return this;
        }

        public ReportDTOBuilder SetBaseData(Reports data, IEnumerable<SimpleDataSourceModel> dataSources)
        {
            // Matches on the report's DatabaseId. A null list, a null report or no match yields a
            // null dataSource, and base data is still filled unless the report itself is null.
            SimpleDataSourceModel dataSource = dataSources?.FirstOrDefault(dataSource => dataSource.Id == data?.DatabaseId);
            return SetBaseData(data, dataSource);
        }

        public ReportDTOBuilder SetMetadata(Reports data)
        {
            if (data == null)
            {
                return this;
            }

            dto.Metadata = new DatabaseObjectMetadataDTO(data);
            return this;
        }

        public ReportDTOBuilder SetDescription(Reports data)
        {
            if (data == null)
            {
                return this;
            }

            // Combines the formatted and the plain description into one description object.
            dto.Description = new DescriptionDTOBuilder()
                .JoinDescriptionFormatted(data.Description)
                .JoinDescriptionPlain(data.DescriptionPlain)
                .Description;

            return this;
        }

        public ReportDTOBuilder SetDescriptionSource(Reports data)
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

        public ReportDTOBuilder SetDatabase(int? dataSourceId, IEnumerable<SimpleDataSourceModel> dataSources)
        {
            // A null list or no matching Id yields null, and the forwarded call then leaves
            // SimpleDatabase unchanged.
            SimpleDataSourceModel dataSource = dataSources?.FirstOrDefault(dataSource => dataSource.Id == dataSourceId);
            return SetDatabase(dataSource);
        }

        public ReportDTOBuilder SetDatabase(SimpleDataSourceModel dataSource)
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

        /// <summary>
        /// Assigns even when given null, so passing null clears a rating set earlier.
        /// </summary>
        public ReportDTOBuilder SetRating(RatingDTO data)
        {
            dto.Rating = data;
            return this;
        }

        public ReportDTOBuilder SetCustomFields(Reports data, IEnumerable<CustomFields> definitions)
        {
            if (data == null)
            {
                return this;
            }

            // Overwrites any custom fields set earlier, including those from
            // SetCustomFieldsWithDefinitions. Only the report is checked for null, not the
            // definitions.
            dto.CustomFields = new CustomFieldJoinMethod().JoinCustomFields(definitions, data);
            return this;
        }

        public ReportDTOBuilder SetCustomFieldsWithDefinitions(Reports data, IEnumerable<CustomFields> definitions)
        {
            if (data == null)
            {
                return this;
            }

            dto.CustomFields = new CustomFieldJoinMethod().JoinCustomFieldsWithDefinitions(definitions, data);
            return this;
        }

        public ReportDTOBuilder SetEmbedResources(Reports data)
        {
            if (data == null)
            {
                return this;
            }

            dto.Url = data.Url;
            dto.EmbedUrl = data.EmbedUrl;
            dto.Location = data.Location;

            return this;
        }
        /// <summary>
        /// Like SetRating, assigns without a null check.
        /// </summary>
        public ReportDTOBuilder SetLinkedContainer(LinkedContainersDTO data)
        {
            dto.LinkedContainers = data;
            return this;
        }
        public ReportDTOBuilder SetPermissions(int reportId, IDictionary<int, RoleAction[]> permissions)
        {
            // Permissions stay as they were when the dictionary is null, has no entry for
            // reportId, or that entry is empty. For example, {7: [DocumentationEdit]} with
            // reportId 7 gives HasDocumentationEdit true, while reportId 8 changes nothing.
            if (permissions == null || !permissions.TryGetValue(reportId, out RoleAction[] actions)
                || !actions.Any())
            {
                return this;
            }
            // Only the documentation-edit right is carried over, and other actions in the array
            // are ignored.
            dto.Permissions = new CollectionPermissionDTO
            {
                HasDocumentationEdit = actions.Contains(RoleAction.DocumentationEdit)
            };
            return this;
        }

        public ReportDTOBuilder SetParentObject(SimpleAssetDTO parentObject)
        {
            // Unlike SetRating, a null parent keeps the existing ParentObject instead of clearing
            // it.
            if (parentObject != null)
            {
                dto.ParentObject = parentObject;
            }

            return this;
        }

        public ReportDTOBuilder SetBadgeDefinitions(List<BadgeForObjectDto> badgeDefinitions)
        {
            if(badgeDefinitions != null)
            {
                // Wraps the list in a container. A null list leaves BadgeDefinitions unchanged.
                dto.BadgeDefinitions = new BadgeDefinitionsContainer(badgeDefinitions);
            }
            return this;
        }
    }

    [System.Obsolete("Migrate and use ReportDTOBuilderObsolete")]
    public class ReportDTOBuilderObsolete : BaseObjectDTOBuilder<ReportDTO>
    {
        /// <summary>
        /// Starts from a fresh ReportDTO on each call and fills it through the base builder's
        /// Default step with the given schema flag.
        /// </summary>
        public virtual ReportDTO BuildGlossaryEntryMapping(EntityFrameworkModel.Customization.BaseDatabaseObject data, bool showSchema)
        {
            result = new ReportDTO();
            Default(data, showSchema);
            return result;
        }
    }
}
