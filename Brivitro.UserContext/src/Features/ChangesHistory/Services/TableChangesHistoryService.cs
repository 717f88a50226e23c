/*
 * Builds change-history records for a tracked table entry, with TableId as the row id and the
 * table's DatabaseId as the scope. Custom fields, description and title are each checked
 * separately. Description records carry DescriptionPlain. A title record appears only when Title
 * is flagged as modified, regardless of the entry state.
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

    public class TableChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Null when the entry is not a Tables entity, and every method then throws.
        /// </summary>
        private readonly Tables table;
        private readonly EntityEntry entityEntry;
        public TableChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Table, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.table = this.entityEntry.Entity as Tables;
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            return GetModifiedCustomFields(entityEntry, table.TableId, table.DatabaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            // Null unless Description is flagged as modified; other property changes do not
            // produce this record.
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");
            var valuePlain = GetValue(entityEntry, "DescriptionPlain");

            return changesHistoryService.OnDescriptionChange(tableName, value, table.TableId, table.DatabaseId, currentUserService.Id, valuePlain);
        }

        protected override ChangesHistory GetTitleChange()
        {
            // Only the Title flag counts here, so an Unchanged table entry yields null.
            if (!entityEntry.Property("Title").IsModified)
                return null;

            var value = GetValue(entityEntry, "Title");

            return changesHistoryService.OnBaseChange(tableName, value, HistoryChangesService.TITLE_COLUMN_VALUE, table.TableId, table.DatabaseId, currentUserService.Id);
        }
    }
}
