/*
 * Builds change-history records for a tracked lookup value, with ValueId as the row id. The
 * database id comes from the parent lookup through the Lookup navigation, not from the value
 * itself. Description records carry no plain-text value. For title, an Unchanged entry always
 * yields a record, while other states need Title to be modified.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    using ChangesHistory = Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory;

    public class LookupValueChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Null when the entry is not a LookupsValues entity; the methods then throw on first use.
        /// </summary>
        private readonly LookupsValues lookupValue;
        private readonly EntityEntry entityEntry;

        public LookupValueChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.LookupValue, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.lookupValue = this.entityEntry.Entity as LookupsValues;
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            // Lookup is dereferenced with no null check, so the Lookup navigation must be loaded
            // before any of these methods run.
            return GetModifiedCustomFields(entityEntry, lookupValue.ValueId, lookupValue.Lookup.DatabaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");

            return changesHistoryService.OnDescriptionChange(tableName, value, lookupValue.ValueId, lookupValue.Lookup.DatabaseId, currentUserService.Id);
        }

        protected override ChangesHistory GetTitleChange()
        {
            // Not Unchanged with an unmodified Title returns null; an Unchanged entry always
            // yields a title record.
            if (entityEntry.State != EntityState.Unchanged && !entityEntry.Property("Title").IsModified)
                return null;

            var value = GetValue(entityEntry, "Title");

            return changesHistoryService.OnBaseChange(tableName, value, HistoryChangesService.TITLE_COLUMN_VALUE, lookupValue.ValueId, lookupValue.Lookup.DatabaseId, currentUserService.Id);
        }
    }
}
