/*
 * The output shape of a trigger, filled by TriggerDTOBuilder. Members whose builder setter was
 * skipped, or whose input was null, stay at their defaults.
 */
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using System;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.DTO
{
    public class TriggerDTO
    {
        public int Id { get; set; }
        /// <summary>
        /// Set from the trigger's parent table by TriggerDTOBuilder.SetParentObject.
        /// </summary>
        public BaseObjectDTO ParentDatabaseObject { get; set; }
        public string Name { get; set; }
        public ValueNameDTO Class { get; set; }
        public ValueNameDTO Type { get; set; }
        public bool IsBefore { get; set; }
        public bool IsAfter { get; set; }
        public bool IsInsteadOf { get; set; }
        public bool IsOnInsert { get; set; }
        public bool IsOnUpdate { get; set; }
        public bool IsOnDelete { get; set; }
        /// <summary>
        /// Text built from the timing and event flags, such as "After Update, Delete". It is null
        /// when no timing flag or no event flag is set.
        /// </summary>
        public string When { get; set; }
        public bool IsDisabled { get; set; }
        public ValueNameDTO Status { get; set; }
        public PlainDescriptionDTO Description { get; set; }
        public CustomFieldDTO[] CustomFields { get; set; }
        public ScriptDTO Script { get; set; }
        public Application.Common.Models.MetadataDTO Metadata { get; set; }
        public string DisplayName { get; set; }
        public RatingDTO Rating { get; set; }
        public CollectionPermissionDTO Permissions { get; set; }
        public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
    }
}
