/*
 * Turns a tracked column entry into change-history records for its custom fields, description and
 * title, with ColumnId as the row id. The column does not carry the database id itself. It is
 * resolved once in the constructor through ColumnObjectPicker and then reused by all three
 * methods. Description records get no plain-text value here, so their ValuePlain stays null.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Brivitro.UserContext.Tools;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    using ChangesHistory = Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory;

    public class ColumnChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Cast with as, so an entry that is not a Columns entity leaves this null and the first
        /// member access throws; only column entries may be passed.
        /// </summary>
        private readonly Columns entity;
        private readonly EntityEntry entityEntry;
        private readonly int databaseId;
        public ColumnChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Column, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.entity = this.entityEntry.Entity as Columns;
            databaseId = ColumnObjectPicker.GetDatabaseId(entity);
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            return GetModifiedCustomFields(entityEntry, entity.ColumnId, databaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");

            return changesHistoryService.OnDescriptionChange(tableName, value, entity.ColumnId, databaseId, currentUserService.Id);
        }

        /// <summary>
        /// Yields a record only when Title is flagged as modified, whatever the entry state;
        /// otherwise it returns null.
        /// </summary>
        protected override ChangesHistory GetTitleChange()
        {
            if (!entityEntry.Property("Title").IsModified)
                return null;

            var value = GetValue(entityEntry, "Title");

            return changesHistoryService.OnBaseChange(tableName, value, HistoryChangesService.TITLE_COLUMN_VALUE, entity.ColumnId, databaseId, currentUserService.Id);
        }
    }
}
