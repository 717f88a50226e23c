/*
 * Collects change-history rows for one tracked entity. Subclasses supply the title, description
 * and custom-field changes, and GetChangesHistoryByModifiedField merges them into one list. The
 * table name is resolved once from the object type and is shared, along with the current user
 * service and the history service, by every subclass. GetValue and GetModifiedCustomFields are
 * helpers that read current values from the Entity Framework Core entry.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
	using Brivitro.Repository.EntityFrameworkModel.Models;

	public abstract class BaseChangesHistoryService
	{
		protected readonly IBaseCurrentUserService currentUserService;
		protected readonly HistoryChangesService changesHistoryService;
		protected readonly string tableName;

		protected abstract IEnumerable<ChangesHistory> GetCustomFieldChanges();
		protected abstract ChangesHistory GetDescriptionChange();
		protected abstract ChangesHistory GetTitleChange();

		public BaseChangesHistoryService(
			IBaseCurrentUserService currentUserService,
			SharedObjectTypeEnum.ObjectType objectType,
			HistoryChangesService changesHistoryService)
		{
			this.currentUserService = currentUserService;
			this.changesHistoryService = changesHistoryService;
			// The base constructor runs before any subclass constructor body, so tableName is
			// already set when the overrides run.
			this.tableName = SharedObjectTypeEnum.TypeTableName(objectType);
		}

		/// <summary>
		/// Order is title, then description, then custom fields. Null results are dropped, so an
		/// empty list means nothing changed.
		/// </summary>
		public IList<ChangesHistory> GetChangesHistoryByModifiedField()
		{
			var titleChange = GetTitleChange();
			var descriptionChange = GetDescriptionChange();

			var customFieldsChanges = GetCustomFieldChanges();

			var allChanges = new List<ChangesHistory>() { titleChange, descriptionChange };
			// AddRange needs a non-null sequence, so GetCustomFieldChanges must return an empty
			// sequence rather than null.
			allChanges.AddRange(customFieldsChanges);
			var withoutNull = allChanges.Where(x => x is not null);

			return withoutNull is not null ? withoutNull.ToList() : null;
		}

		protected string GetValue(EntityEntry entityEntry, string fieldName)
		{
			// A null current value gives null. Any other value is turned into its string form, so
			// an int 5 becomes "5".
			return entityEntry.Property(fieldName).CurrentValue?.ToString();
		}

		/// <summary>
		/// Returns an empty list unless the entity is CustomFieldsData. Each modified property of
		/// that type gives one row, keyed by its lowercased name.
		/// </summary>
		protected IEnumerable<ChangesHistory> GetModifiedCustomFields(EntityEntry entityEntry, int objectId, int? databaseId, string tableName)
		{
			List<ChangesHistory> changes = new List<ChangesHistory>();
			if (entityEntry.Entity is not CustomFieldsData)
			{
				return changes;
			}

			// Every public property of CustomFieldsData must also be a property of the entry, or
			// Property throws.
			PropertyInfo[] customFieldDataProperties = typeof(CustomFieldsData).GetProperties();
			foreach (PropertyInfo customFieldDataProperty in customFieldDataProperties)
			{
				if (!entityEntry.Property(customFieldDataProperty.Name).IsModified)
				{
					continue;
				}

				string value = GetValue(entityEntry, customFieldDataProperty.Name);
				// The column name is the lowercased property name, so a property called Name is
				// recorded as name. The object id is passed as the row id.
				changes.Add(changesHistoryService.OnBaseChange(tableName, value, columnName: customFieldDataProperty.Name.ToLower(), rowId: objectId, databaseId: databaseId, currentUserService.Id));
			}

			return changes;
		}
	}
}
