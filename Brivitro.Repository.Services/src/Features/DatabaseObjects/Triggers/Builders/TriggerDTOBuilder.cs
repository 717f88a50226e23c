/*
 * Assembles a TriggerDTO from a trigger entity through chained setters, each writing into one
 * private DTO and returning the builder. Callers may use any subset of setters in any order. Most
 * data setters do nothing on null input, which leaves those fields at their defaults. Build hands
 * back that same instance rather than a copy, so any setter called afterwards still changes the
 * returned object.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.DTO;
using Brivitro.Repository.Services.JoinMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Builders
{
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
    public class TriggerDTOBuilder
    {
        /// <summary>
        /// Created once per builder and changed in place by every setter, so one builder yields
        /// exactly one DTO.
        /// </summary>
        private readonly TriggerDTO dto = new TriggerDTO();

        public TriggerDTO Build()
        {
            return dto;
        }

        /// <summary>
        /// Copies the identity, timing and event flags. Name and DisplayName both take data.Name,
        /// and When is derived from the same entity flags by GetWhenString.
        /// </summary>
        public TriggerDTOBuilder SetBaseData(EntityFrameworkModel.Models.Triggers data)
        {
            if (data == null)
            {
                return this;
            }

            dto.Id = data.TriggerId;
            dto.Status = StatusService.GetStatus(data.Status);
            dto.Class = ClassService.GetClass(data.Type);
            dto.Type = TypeService.GetType(data.Type, data.Subtype);
            dto.DisplayName = data.Name;
            dto.Name = data.Name;
            dto.IsBefore = data.Before;
            dto.IsAfter = data.After;
            dto.IsInsteadOf = data.InsteadOf;
            dto.IsOnInsert = data.OnInsert;
            dto.IsOnUpdate = data.OnUpdate;
            dto.IsOnDelete = data.OnDelete;
            dto.IsDisabled = data.Disabled;
            dto.When = GetWhenString(data);
            return this;
        }

        public TriggerDTOBuilder SetMetadata(EntityFrameworkModel.Models.Triggers data)
        {
            if (data == null)
            {
                return this;
            }
            dto.Metadata = MetadataDTO.From(data as IMetadataWithSource);
            return this;
        }

        public TriggerDTOBuilder SetDescription(EntityFrameworkModel.Models.Triggers data)
        {
            if (data == null)
            {
                return this;
            }
            dto.Description = new DescriptionDTOBuilder().JoinDescriptionPlain(data.Description, true).Description;
            return this;
        }

        /// <summary>
        /// This method and SetCustomFieldsWithDefinitions both assign dto.CustomFields, so
        /// whichever runs last decides the result.
        /// </summary>
        public TriggerDTOBuilder SetCustomFields(EntityFrameworkModel.Models.Triggers data,
            IEnumerable<CustomFields> definitions)
        {
            if (data == null)
            {
                return this;
            }
            dto.CustomFields = new CustomFieldJoinMethod().JoinCustomFields(definitions, data);
            return this;
        }

        public TriggerDTOBuilder SetCustomFieldsWithDefinitions(EntityFrameworkModel.Models.Triggers data,
            IEnumerable<CustomFields> definitions)
        {
            if (data == null)
            {
                return this;
            }
            dto.CustomFields = new CustomFieldJoinMethod().JoinCustomFieldsWithDefinitions(definitions, data);
            return this;
        }

        /// <summary>
        /// Script stays null unless the caller has permission and the definition holds
        /// non-whitespace text.
        /// </summary>
        public TriggerDTOBuilder SetScript(EntityFrameworkModel.Models.Triggers data, bool hasPermissions)
        {
            if (hasPermissions && !string.IsNullOrWhiteSpace(data.Definition))
            {
                dto.Script = new ScriptDTO(data.Definition);
            }
            return this;
        }

        /// <summary>
        /// Fills only the base data and database of the parent table, resolved against dataSources.
        /// A null parent leaves ParentDatabaseObject unset.
        /// </summary>
        public TriggerDTOBuilder SetParentObject(EntityFrameworkModel.Models.Tables parentObject, IEnumerable<CommonModels.Models.DataSources.SimpleDataSourceModel> dataSources)
        {
            if (parentObject == null)
            {
                return this;
            }

            dto.ParentDatabaseObject = new TablesEntityDTOBuilder()
                .SetBaseData(parentObject, dataSources)
                .SetDatabase(parentObject.DatabaseId, dataSources)
                .Build();
            return this;
        }

        public TriggerDTOBuilder SetPermissions(EntityFrameworkModel.Models.Triggers data,
            IDictionary<int, Persistence.Common.Enums.RoleActionType.RoleAction[]> permissions)
        {
            if (data == null)
            {
                return this;
            }

            // Actions are looked up by TriggerId. A null dictionary, a missing key or an empty
            // action array all leave Permissions null.
            if (permissions == null ||
                !permissions.TryGetValue(data.TriggerId, out var roleActions) ||
                !roleActions.Any()
                )
            {
                return this;
            }

            // Only documentation edit is mapped, and it is true when that action appears among the
            // trigger's role actions.
            dto.Permissions = new CollectionPermissionDTO()
                {
                    HasDocumentationEdit = roleActions.Contains(Persistence.Common.Enums.RoleActionType.RoleAction.DocumentationEdit),
                };

            return this;
        }

        /// <summary>
        /// A null list leaves BadgeDefinitions untouched, while an empty list still creates a
        /// container.
        /// </summary>
        public TriggerDTOBuilder SetBadgeDefinitions(List<BadgeForObjectDto> badgeDefinitions)
        {
            if (badgeDefinitions != null)
            {
                dto.BadgeDefinitions = new BadgeDefinitionsContainer(badgeDefinitions);
            }

            return this;
        }

        /// <summary>
        /// Joins timing and events with a space; for example, Before plus OnInsert and OnDelete
        /// gives "Before Insert, Delete". If either part is empty the result is null, so a timing
        /// flag with no event flag yields no text.
        /// </summary>
        private string GetWhenString(EntityFrameworkModel.Models.Triggers data)
        {
            string whenPrefix = GetWhenPrefixString(data);
            if (string.IsNullOrEmpty(whenPrefix))
            {
                return null;
            }

            string whenSufix = GetWhenSufixString(data);
            if (string.IsNullOrEmpty(whenSufix))
            {
                return null;
            }

            return whenPrefix + " " + whenSufix;

        }

        /// <summary>
        /// Checks the flags in a fixed priority, so when both Before and After are set only
        /// "Before" is used. If no flag is set it returns an empty string.
        /// </summary>
        private string GetWhenPrefixString(EntityFrameworkModel.Models.Triggers data)
        {
            if (data.Before)
            {
                return "Before";
            }
            else if (data.After)
            {
                return "After";
            }
            else if (data.InsteadOf)
            {
                return "Instead Of";
            }

            return string.Empty;
        }

        /// <summary>
        /// Lists the set events in the fixed order Insert, Update, Delete, separated by a comma and
        /// a space; with none set the join is empty.
        /// </summary>
        private string GetWhenSufixString(EntityFrameworkModel.Models.Triggers data)
        {
            var methodNames = new List<string>();

            if (data.OnInsert)
            {
                methodNames.Add("Insert");
            }

            if (data.OnUpdate)
            {
                methodNames.Add("Update");
            }

            if (data.OnDelete)
            {
                methodNames.Add("Delete");
            }

            return string.Join(", ", methodNames);
        }

    }
}
