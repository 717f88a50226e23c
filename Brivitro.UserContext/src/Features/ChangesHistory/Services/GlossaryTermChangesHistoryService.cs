/*
 * Builds change-history records for a tracked glossary term entry, with TermId as the row id and
 * the term's own DatabaseId as the scope. Custom fields, description and title are each checked
 * separately against the entry's modification flags. Description records pair the rich value with
 * DescriptionPlain. A title record is produced for Unchanged entries, or for others only when
 * Title was modified.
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

    public class GlossaryTermChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Null for an entry that is not a GlossaryTerms entity; the methods below would then
        /// throw.
        /// </summary>
        private readonly GlossaryTerms entity;
        private readonly EntityEntry entityEntry;

        public GlossaryTermChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Term, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.entity = this.entityEntry.Entity as GlossaryTerms;
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            return GetModifiedCustomFields(entityEntry, entity.TermId, entity.DatabaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            // Only an entry whose Description is flagged as modified produces a record, so a term
            // whose other fields changed yields null here.
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");
            var valuePlain = GetValue(entityEntry, "DescriptionPlain");

            return changesHistoryService.OnDescriptionChange(tableName, value, entity.TermId, entity.DatabaseId, currentUserService.Id, valuePlain);
        }

        protected override ChangesHistory GetTitleChange()
        {
            // Not Unchanged and Title unmodified gives null; an Unchanged entry always gets a
            // record with the current Title.
            if (entityEntry.State != EntityState.Unchanged && !entityEntry.Property("Title").IsModified)
                return null;

            var value = GetValue(entityEntry, "Title");

            return changesHistoryService.OnBaseChange(tableName, value, HistoryChangesService.TITLE_COLUMN_VALUE, entity.TermId, entity.DatabaseId, currentUserService.Id);
        }
    }
}
