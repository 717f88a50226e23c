/*
 * Builds change-history records for a tracked domain entry, using DomainId as the row id. Every
 * record built here gets a null database id, because domains are passed with no database scope.
 * Description records include the DescriptionPlain value. The title check treats Unchanged entries
 * differently from changed ones.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    using ChangesHistory = Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory;

    public class DomainsChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Null if the entry is not a Domains entity, which makes the later DomainId reads throw.
        /// </summary>
        private readonly Domains domainEntity;
        private readonly EntityEntry entityEntry;

        public DomainsChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Domain, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.domainEntity = this.entityEntry.Entity as Domains;
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            // Null is passed as the database id, so custom-field records for domains are not tied
            // to any database.
            return GetModifiedCustomFields(entityEntry, domainEntity.DomainId, null, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");
            var valuePlain = GetValue(entityEntry, "DescriptionPlain");

            return changesHistoryService.OnDescriptionChange(tableName, value, domainEntity.DomainId, null, currentUserService.Id, valuePlain);
        }

        protected override ChangesHistory GetTitleChange()
        {
            // Example: an Unchanged entry skips the guard and returns a title record with the
            // present Title. A Modified entry whose Title was not touched returns null.
            if (entityEntry.State != EntityState.Unchanged && !entityEntry.Property("Title").IsModified)
                return null;

            var value = GetValue(entityEntry, "Title");

            return changesHistoryService.OnBaseChange(tableName, value, HistoryChangesService.TITLE_COLUMN_VALUE, domainEntity.DomainId, null, currentUserService.Id);
        }
    }
}
