/*
 * Builds change-history records for a tracked lookup entry, with LookupId as the row id and the
 * lookup's DatabaseId as the scope. Custom fields, description and title are each checked on their
 * own. Description records include DescriptionPlain. For title, an Unchanged entry always yields a
 * record, while other states need Title to be modified.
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

    public class LookupChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Null if the entry is not a Lookups entity, and every method below would then throw on
        /// lookup access.
        /// </summary>
        private readonly Lookups lookup;
        private readonly EntityEntry entityEntry;

        public LookupChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Lookup, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.lookup = this.entityEntry.Entity as Lookups;
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            return GetModifiedCustomFields(entityEntry, lookup.LookupId, lookup.DatabaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            // Returns null unless Description is flagged as modified; title and custom fields are
            // judged separately.
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");
            var valuePlain = GetValue(entityEntry, "DescriptionPlain");

            return changesHistoryService.OnDescriptionChange(tableName, value, lookup.LookupId, lookup.DatabaseId, currentUserService.Id, valuePlain);
        }

        protected override ChangesHistory GetTitleChange()
        {
            // Example: a lookup entry in Unchanged state passes this guard and gets a title record
            // with its current Title.
            if (entityEntry.State != EntityState.Unchanged && !entityEntry.Property("Title").IsModified)
                return null;

            var value = GetValue(entityEntry, "Title");

            return changesHistoryService.OnBaseChange(tableName, value, HistoryChangesService.TITLE_COLUMN_VALUE, lookup.LookupId, lookup.DatabaseId, currentUserService.Id);
        }
    }
}
