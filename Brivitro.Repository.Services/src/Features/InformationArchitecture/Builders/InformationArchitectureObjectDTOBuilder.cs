/*
 * Generic base builder that fills an InformationArchitectureObjectDTO from an entity derived from
 * BaseInformationArchitectureObject. The entity and its id are fixed at construction, and each
 * builder owns a single result DTO. Each BuildDefault or Join method writes only some properties
 * of that DTO and returns the builder, and GetDTO hands the DTO back. Subclasses add their own
 * steps by writing to the protected entity and result. Calls can come in any order, but a later
 * call that sets the same property overwrites the earlier value.
 */
using System.Collections.Generic;
using Brivitro.Application.Features.Workflows.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.JoinMethods;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Builders
{
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
    public class InformationArchitectureObjectDTOBuilder<T, TEntity>
        where T : InformationArchitectureObjectDTO, new()
        where TEntity : BaseInformationArchitectureObject
    {
        protected readonly TEntity entity;
        protected readonly T result = new();
        /// <summary>
        /// The id written into the DTO comes from the caller rather than from the entity, e.g. an
        /// area builder passes AreaId.
        /// </summary>
        private readonly int entityId;
        private readonly DescriptionJoinMethod descriptionJoin;
        private readonly MetadataJoinMethod metadataJoin;
        private readonly CustomFieldJoinMethod customFieldsJoin;

        public InformationArchitectureObjectDTOBuilder(TEntity entity, int entityId)
        {
            this.entity = entity;
            this.entityId = entityId;

            descriptionJoin = new DescriptionJoinMethod();
            metadataJoin = new MetadataJoinMethod();
            customFieldsJoin = new CustomFieldJoinMethod();
        }

        public T GetDTO()
        {
            return result;
        }

        /// <summary>
        /// Sets only the identity fields: DisplayName repeats Title, and type is taken from the
        /// caller instead of the entity.
        /// </summary>
        public InformationArchitectureObjectDTOBuilder<T, TEntity> BuildDefault(string type)
        {
            result.Id = entityId;
            result.Title = entity.Title;
            result.DisplayName = entity.Title;
            result.Type = type;

            return this;
        }

        /// <summary>
        /// Does the same as BuildDefault(type) and also records whether any nested area has linked
        /// objects.
        /// </summary>
        public InformationArchitectureObjectDTOBuilder<T, TEntity> BuildDefault(string type, bool hasAnyLinkedObjectsInNestedAreas)
        {
            BuildDefault(type);
            result.HasAnyLinkedObjectsInNestedAreas = hasAnyLinkedObjectsInNestedAreas;

            return this;
        }

        /// <summary>
        /// When hasDocumentationView is false, Description is left as it was rather than cleared.
        /// </summary>
        public InformationArchitectureObjectDTOBuilder<T, TEntity> JoinPlainDescription(bool hasDocumentationView = true)
        {
            if (!hasDocumentationView)
            {
                return this;
            }
            result.Description = descriptionJoin.JoinDescription(
                entity, BaseObjectJoins.ObjectsJoins.DescriptionPlain);

            return this;
        }

        /// <summary>
        /// Writes the same Description property as JoinPlainDescription, so whichever of the two
        /// runs last decides the value.
        /// </summary>
        public InformationArchitectureObjectDTOBuilder<T, TEntity> JoinFormattedDescription()
        {
            result.Description = descriptionJoin.JoinDescription(
                entity, BaseObjectJoins.ObjectsJoins.DescriptionFormatted);

            return this;
        }

        public InformationArchitectureObjectDTOBuilder<T, TEntity> JoinMetadata()
        {
            result.Metadata = metadataJoin.JoinMetadata(
                entity, BaseObjectJoins.ObjectsJoins.Metadata);

            return this;
        }


        public InformationArchitectureObjectDTOBuilder<T, TEntity> JoinCustomFieldsWithDefinitions(IEnumerable<CustomFields> definitions)
        {
            result.CustomFields = customFieldsJoin.JoinCustomFieldsWithDefinitions(definitions, entity);

            return this;
        }

        public InformationArchitectureObjectDTOBuilder<T, TEntity> JoinWorkflowStatus(IEnumerable<WorkflowStatuses> workflowStatuses, bool showWorkflowStatus)
        {
            // When showWorkflowStatus is false, Status becomes null. Otherwise the id comes from
            // the loaded WorkflowStatus navigation, or from WorkflowStatusId when that navigation
            // is null.
            result.Status = showWorkflowStatus ?
                workflowStatuses.GetWorkflowStatusDTO(entity.WorkflowStatus?.WorkflowStatusId ?? entity.WorkflowStatusId) :
                null;

            return this;
        }
    }
}
