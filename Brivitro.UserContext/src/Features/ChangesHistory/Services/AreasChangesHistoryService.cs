/*
 * Builds change-history rows for an area tracked by Entity Framework Core, reporting the area's id
 * as the row id to the shared history service. The tracked entry and its entity are captured once
 * in the constructor. The base class calls the three overrides in the order title, description,
 * custom fields, and each override returns null or nothing when its field is not recorded.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.UserContext.Features.User;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
	using Brivitro.Repository.EntityFrameworkModel.Models;

	/// <summary>
	/// Records title, description and custom-field changes for documentation areas. Areas have no
	/// database, so databaseId is always null.
	/// </summary>
	public class AreasChangesHistoryService : BaseChangesHistoryService
	{
		private readonly EntityEntry entityEntry;
		private readonly Areas areaEntity;

		public AreasChangesHistoryService(
			IBaseCurrentUserService currentUserService,
			EntityEntry entityEntry,
			HistoryChangesService changesHistoryService)
			: base(currentUserService,
				  SharedObjectTypeEnum.ObjectType.Area,
				  changesHistoryService)
		{
			this.entityEntry = entityEntry;
			// The entry must hold an Areas entity; otherwise the cast gives null and reading
			// AreaId fails in every override that gets that far.
			this.areaEntity = this.entityEntry.Entity as Areas;
		}

		protected override IEnumerable<ChangesHistory> GetCustomFieldChanges() =>
			GetModifiedCustomFields(entityEntry, areaEntity.AreaId, databaseId: null, tableName);

		protected override ChangesHistory GetDescriptionChange()
		{
			if (!entityEntry.Property("Description").IsModified)
			{
				return null;
			}

			var value = GetValue(entityEntry, "Description");
			// The plain-text form is read alongside the formatted one and passed as the last
			// argument, so both versions reach the history service.
			var plain = GetValue(entityEntry, "DescriptionPlain");

			return changesHistoryService.OnDescriptionChange(tableName,
				value,
				areaEntity.AreaId,
				databaseId: null,
				currentUserService.Id, plain);

		}

		/// <summary>
		/// Unchanged entries are always recorded. Among other states, only a modified Title is
		/// recorded.
		/// </summary>
		protected override ChangesHistory GetTitleChange()
		{
			if (entityEntry.State != Microsoft.EntityFrameworkCore.EntityState.Unchanged
				&& !entityEntry.Property("Title").IsModified)
			{
				return null;
			}

			var value = GetValue(entityEntry, "Title");

			return changesHistoryService.OnBaseChange(tableName,
				value,
				"title",
				areaEntity.AreaId,
				databaseId: null,
				currentUserService.Id);
		}
	}
}
