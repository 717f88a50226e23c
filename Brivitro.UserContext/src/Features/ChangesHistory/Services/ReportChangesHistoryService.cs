/*
 * Builds change-history records for a tracked report entry, with ReportId as the row id and the
 * report's DatabaseId as the scope. Custom fields, description and title are each checked on their
 * own. Description records pair the rich value with DescriptionPlain. A title record is produced
 * only when Title is flagged as modified, whatever the entry state.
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

    public class ReportChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Null for an entry that is not a Reports entity; the methods would then throw.
        /// </summary>
        private readonly Reports report;
        private readonly EntityEntry entityEntry;
        public ReportChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Report, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.report = this.entityEntry.Entity as Reports;
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            return GetModifiedCustomFields(entityEntry, report.ReportId, report.DatabaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            // Returns null unless Description is flagged as modified, so changes elsewhere on the
            // report add no description record.
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");
            var valuePlain = GetValue(entityEntry, "DescriptionPlain");

            return changesHistoryService.OnDescriptionChange(tableName, value, report.ReportId, report.DatabaseId, currentUserService.Id, valuePlain);
        }

        protected override ChangesHistory GetTitleChange()
        {
            // Only the Title flag is checked; an Unchanged report entry returns null.
            if (!entityEntry.Property("Title").IsModified)
                return null;

            var value = GetValue(entityEntry, "Title");

            return changesHistoryService.OnBaseChange(tableName, value, HistoryChangesService.TITLE_COLUMN_VALUE, report.ReportId, report.DatabaseId, currentUserService.Id);
        }
    }
}
