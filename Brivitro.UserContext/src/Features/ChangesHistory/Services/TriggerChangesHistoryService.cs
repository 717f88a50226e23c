/*
 * Builds change-history records for a tracked trigger entry, with TriggerId as the row id. The
 * database id is taken from the parent table through the Table navigation. Only custom fields and
 * description are recorded; the title always yields null.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    using ChangesHistory = Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory;

    public class TriggerChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Null if the entry is not a Triggers entity.
        /// </summary>
        private readonly Triggers entity;
        private readonly EntityEntry entityEntry;

        public TriggerChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Trigger, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.entity = this.entityEntry.Entity as Triggers;
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            // Table?.DatabaseId gives null when the Table navigation is not loaded, so the record
            // is then saved with no database id instead of throwing.
            return GetModifiedCustomFields(entityEntry, entity.TriggerId, entity.Table?.DatabaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");

            return changesHistoryService.OnDescriptionChange(tableName, value, entity.TriggerId, entity.Table?.DatabaseId, currentUserService.Id);
        }

        /// <summary>
        /// Triggers never produce a title record.
        /// </summary>
        protected override ChangesHistory GetTitleChange()
        {
            return null;
        }
    }
}
