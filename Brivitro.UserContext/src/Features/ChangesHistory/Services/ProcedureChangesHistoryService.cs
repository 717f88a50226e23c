/*
 * Builds change-history records for a tracked procedure entry, with ProcedureId as the row id and
 * the procedure's DatabaseId as the scope. Custom fields, description and title are each checked
 * against the entry's modification flags on their own. Description records include
 * DescriptionPlain. A title record is made only when Title is flagged as modified, whatever the
 * entry state.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    using ChangesHistory = Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory;

    public class ProcedureChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Null if the entry is not a Procedures entity, which makes each method throw on first
        /// access.
        /// </summary>
        private readonly Procedures entity;
        private readonly EntityEntry entityEntry;
        public ProcedureChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Procedure, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.entity = this.entityEntry.Entity as Procedures;
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            return GetModifiedCustomFields(entityEntry, entity.ProcedureId, entity.DatabaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            // An entry whose Description is not flagged as modified yields null, even if other
            // properties changed.
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");
            var valuePlain = GetValue(entityEntry, "DescriptionPlain");

            return changesHistoryService.OnDescriptionChange(tableName, value, entity.ProcedureId, entity.DatabaseId, currentUserService.Id, valuePlain);
        }

        protected override ChangesHistory GetTitleChange()
        {
            // Unlike the Unchanged-aware check, this tests only the Title flag, so an Unchanged
            // entry returns null.
            if (!entityEntry.Property("Title").IsModified)
                return null;

            var value = GetValue(entityEntry, "Title");

            return changesHistoryService.OnBaseChange(tableName, value, HistoryChangesService.TITLE_COLUMN_VALUE, entity.ProcedureId, entity.DatabaseId, currentUserService.Id);
        }
    }
}
