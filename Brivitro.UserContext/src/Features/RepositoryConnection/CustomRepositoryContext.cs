/*
 * An Entity Framework Core context over SQL Server that, on each async save, stamps the current
 * user's login into audit columns and records change-history rows for a fixed set of entity types.
 * SaveChangesAsync captures the modified and added entries first and stamps them. It builds
 * history for modified entries before the first save and for added entries after it, then saves
 * again when that second pass added rows. History goes through the configuration service, which
 * can turn it off, and through a factory that picks a history service for each entry.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.ChangesHistory.Services;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.UserContext.Features.RepositoryConnection
{
	using Models = Brivitro.Repository.EntityFrameworkModel.Models;
	public class CustomRepositoryContext : RepositoryDbContext
	{
		private readonly string connectionString;
		private readonly IBaseCurrentUserService currentUserService;
		private readonly IChangesHistoryServiceFactory changesHistoryServiceFactory;
		private readonly ConfigurationService configurationService;
		private readonly IServiceProvider serviceProvider;

		public string ConnectionString => connectionString;

		public CustomRepositoryContext(
			IOptionsSnapshot<DefaultConnection> defaultConnection,
			IBaseCurrentUserService currentUserService,
			IChangesHistoryServiceFactory changesHistoryServiceFactory,
			ConfigurationService configurationService,
			IServiceProvider serviceProvider)
		{
			// The connection string is read once per context instance, and reading it runs the
			// stored value through SimpleAES.GetDecrypted.
			this.connectionString = defaultConnection.Value.ConnectionString;
			this.currentUserService = currentUserService;
			this.changesHistoryServiceFactory = changesHistoryServiceFactory;
			this.configurationService = configurationService;
			this.serviceProvider = serviceProvider;
		}

		protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
		{
			// When the options already have a provider, they win over the stored connection
			// string.
			if (!optionsBuilder.IsConfigured)
			{
				optionsBuilder.UseSqlServer(connectionString);
			}
		}

		/// <summary>
		/// Runs the action on a thread-pool task, with T resolved from a new DI scope rather than
		/// from this context's scope. The scope is disposed once the action's task completes.
		/// </summary>
		public async Task ExecuteScopedServiceTaskAsync<T>(Func<T, Task> action)
		{
			await Task.Run(async () =>
			{
				using var scope = serviceProvider.CreateScope();
				var service = scope.ServiceProvider.GetRequiredService<T>();
				await action(service);
			});
		}

		public override async Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Both lists are captured before saving, because a successful save with
			// acceptAllChangesOnSuccess resets entry states to Unchanged.
			var modifiedEntries = GetEntriesByState(EntityState.Modified);
			var addedEntities = GetEntriesByState(EntityState.Added);

			ModifyUpdatedEntities(modifiedEntries);
			ModifyCreatedEntities(addedEntities);
			// Modified entries still hold their original values only before saving. The
			// ChangesHistory rows built here are written by the first save.
			await CreateHistoryChangesOnEntities(modifiedEntries);
			var result = await base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);

			// Added entries are handled after the first save, so that database-generated values
			// such as identity keys are set on them. For example, 3 rows in the first save and 2
			// history rows in the second return 5.
			if (!await CreateHistoryChangesOnEntities(addedEntities))
			{
				return result;
			}
			return (await base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken)) + result;
		}

		private static bool IsSaveHistorySupported(EntityEntry entry) => entry.Entity is Tables
				|| entry.Entity is Columns
				|| entry.Entity is Triggers
				|| entry.Entity is GlossaryTerms
				|| entry.Entity is Procedures
				|| entry.Entity is Parameters
				|| entry.Entity is Databases
				|| entry.Entity is Reports
				|| entry.Entity is Domains
				|| entry.Entity is Areas
				|| entry.Entity is Lookups
				|| entry.Entity is LookupsValues;
		

		/// <summary>
		/// Property throws for any added entity outside the excluded types that has no CreatedBy
		/// property.
		/// </summary>
		private void ModifyCreatedEntities(List<EntityEntry> addedEntities)
		{
			foreach (var entity in addedEntities.Where(x => x.Entity is not Models.Notifications
				&& x.Entity is not Models.LoginAccessCodes
				&& x.Entity is not Models.Bookmarks
				&& x.Entity is not Models.SystemEvents
				&& x.Entity is not Models.ObjectKeywords
				&& x.Entity is not Models.Sessions
				&& x.Entity is not Models.Hash))
			{
				entity.Property("CreatedBy").CurrentValue = currentUserService?.Login;
				entity.Property("CreatedBy").IsModified = true;
			}
		}

		private void ModifyUpdatedEntities(List<EntityEntry> updatedEntities)
		{
			// Entries implementing IBaseSCTChange are stamped in DescriptionBy instead of
			// ModifiedBy. Setting IsModified makes EF include the column in the UPDATE.
			foreach (var entity in updatedEntities.Where(x => x.Entity is not IBaseSCTChange
				&& x.Entity is not Models.Notifications
				&& x.Entity is not Models.LoginAccessCodes
				&& x.Entity is not WorkflowStatusHistory
				&& x.Entity is not Models.SystemEvents))
			{
				entity.Property("ModifiedBy").CurrentValue = currentUserService.Login;
				entity.Property("ModifiedBy").IsModified = true;
			}

			foreach (var entity in updatedEntities.Where(x => x.Entity is IBaseSCTChange))
			{
				entity.Property("DescriptionBy").CurrentValue = currentUserService.Login;
				entity.Property("DescriptionBy").IsModified = true;
			}
		}

		private List<EntityEntry> GetEntriesByState(EntityState entityState) => this.ChangeTracker.Entries()
				.Where(x => x.State == entityState && x.Entity.GetType() != typeof(CustomFieldsValues))
				.ToList();

		/// <summary>
		/// History rows added during this save were not in the list captured at its start, so their
		/// CreatedBy is stamped here instead.
		/// </summary>
		private void SetCreatedByToChangesHistoryOnInsertAction()
		{
			var newEntities = this.ChangeTracker.Entries()
						.Where(x => x.State == EntityState.Added && x.Entity.GetType() == typeof(Repository.EntityFrameworkModel.Models.ChangesHistory))
						.ToList();
			ModifyCreatedEntities(newEntities);
		}

		private async Task CreateHistoryChanges(EntityEntry entity)
		{
			await LoadReferencedEntities(entity);
			BaseChangesHistoryService changesService = changesHistoryServiceFactory.GetChangesHistoryService(entity);
			if (changesService != null)
			{
				foreach (var change in changesService.GetChangesHistoryByModifiedField())
				{
					this.ChangesHistory.Add(change);
				}
			}
		}

		/// <summary>
		/// Loads the parent that a history service may read: a trigger's table, a column's table or
		/// else its report, and a parameter's procedure or else its report.
		/// </summary>
		private static Task LoadReferencedEntities(EntityEntry entity)
		{
			switch (entity.Entity)
			{
				case Models.Triggers:
					return entity.Navigation("Table").LoadAsync();
				case Columns column:
					return column.TableId.HasValue
						? entity.Navigation("Table").LoadAsync()
						: column.ReportId.HasValue
							? entity.Navigation("Report").LoadAsync()
							: Task.CompletedTask;
				case Parameters param:
					return param.ProcedureId.HasValue
						? entity.Navigation("Procedure").LoadAsync()
						: param.ReportId.HasValue
							? entity.Navigation("Report").LoadAsync()
							: Task.CompletedTask;
				default:
					return Task.CompletedTask;
			}
		}

		private async Task<bool> CreateHistoryChangesOnEntities(IEnumerable<EntityEntry> entities)
		{
			// Returns false both when history is disabled and when no entry is supported, so
			// SaveChangesAsync skips its second save.
			if (!await configurationService.IsSaveHistoryOfChangesEnabled(this))
			{
				return false;
			}   

			var filteredEntities = entities.Where(entity => IsSaveHistorySupported(entity));
			if (!filteredEntities.Any())
			{
				return false;
			}

			foreach (var entity in filteredEntities)
			{
				await CreateHistoryChanges(entity);
			}

			SetCreatedByToChangesHistoryOnInsertAction();
			return true;
		}
	}

	public class DefaultConnection
	{
		private string connectionString;

		public string ConnectionString
		{
			// The raw value is stored as set and passed through GetDecrypted on every read.
			get => Settings.Cryptography.SimpleAES.GetDecrypted(connectionString);
			set => connectionString = value;
		}
	}
}
