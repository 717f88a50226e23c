/*
 * Builds change-history records for a tracked parameter entry, with ParameterId as the row id. Its
 * database id is resolved once in the constructor through ParameterObjectPicker and reused by the
 * methods. Only custom fields and description are recorded. Title changes always yield null, and
 * description records have no plain-text value.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Brivitro.UserContext.Tools;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    using ChangesHistory = Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory;

    public class ParameterChangesHistoryService : BaseChangesHistoryService
    {
        /// <summary>
        /// Cast with as; a non-Parameters entry leaves this null.
        /// </summary>
        private readonly Parameters entity;
        private readonly EntityEntry entityEntry;
        private readonly int databaseId;
        public ParameterChangesHistoryService(IBaseCurrentUserService currentUserService, EntityEntry entityEntry, HistoryChangesService changesHistoryService)
            : base(currentUserService, SharedObjectTypeEnum.ObjectType.Parameter, changesHistoryService)
        {
            this.entityEntry = entityEntry;
            this.entity = this.entityEntry.Entity as Parameters;
            // Computed before any record is built, so the entity must already be usable here, in
            // the constructor.
            databaseId = ParameterObjectPicker.GetDatabaseId(entity);
        }

        protected override IEnumerable<ChangesHistory> GetCustomFieldChanges()
        {
            return GetModifiedCustomFields(entityEntry, entity.ParameterId, databaseId, tableName);
        }

        protected override ChangesHistory GetDescriptionChange()
        {
            if (!entityEntry.Property("Description").IsModified)
                return null;

            var value = GetValue(entityEntry, "Description");

            return changesHistoryService.OnDescriptionChange(tableName, value, entity.ParameterId, databaseId, currentUserService.Id);
        }

        /// <summary>
        /// Parameters never produce a title record, whatever the entry's state or flags.
        /// </summary>
        protected override ChangesHistory GetTitleChange()
        {
            return null;
        }
    }
}
