/*
 * Builds change-history records for a tracked database entry, covering custom-field changes,
 * description and title. A database is its own scope, so DatabaseId fills both the row id and the
 * database id of every record built here. Description records also carry the DescriptionPlain
 * value, read from the same entry.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    using ChangesHistory = Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory;

    public class DatabaseChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Null when the entry is not a Databases entity; each method then throws on its first
        /// member access.
        /// </summary>
        private readonly Databases entity;
        private readonly EntityEntry entityEntry;

        public DatabaseChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Database, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.entity = this.entityEntry.Entity as Databases;
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            return GetModifiedCustomFields(entityEntry, entity.DatabaseId, entity.DatabaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");
            var valuePlain = GetValue(entityEntry, "DescriptionPlain");

            return changesHistoryService.OnDescriptionChange(tableName, value, entity.DatabaseId, entity.DatabaseId, currentUserService.Id, valuePlain);
        }

        /// <summary>
        /// The guard returns null only when the entry is not Unchanged and Title is unmodified. An
        /// Unchanged entry therefore always yields a title record holding the current Title. A
        /// Modified entry yields one only if Title itself changed.
        /// </summary>
        protected override ChangesHistory GetTitleChange()
        {
            if (entityEntry.State != EntityState.Unchanged && !entityEntry.Property("Title").IsModified)
                return null;

            var value = GetValue(entityEntry, "Title");

            return changesHistoryService.OnBaseChange(tableName, value, HistoryChangesService.TITLE_COLUMN_VALUE, entity.DatabaseId, entity.DatabaseId, currentUserService.Id);
        }
    }
}
