/*
 * Updates a unique constraint's name, description, custom fields, primary-key flag and column list
 * in the repository database. The single-field updates load the constraint by id and hand it, with
 * the "CONSTRAINT" object class, to a shared following or name write service. Update loads the
 * constraint with its column rows and runs the checks. Then, in one transaction, it copies the
 * scalar fields, removes columns and adds the model's columns that the constraint lacks. It saves
 * and commits before mapping the result to a DTO.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.Features.Keys.Extensions;
using Brivitro.Repository.Services.Features.Keys.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Brivitro.Repository.Services.SqlServer.Services.V2;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Keys.Services
{
    public class UniqueConstraintsUpdateService : BaseWriteService, IConstraintUpdateService
    {
        protected IFollowingDatabaseObjectWriteService writeService;
        private readonly NameWriteService nameWriteService;
        private readonly SourceValidationService sourceValidationService;
        private readonly UniqueConstraintColumnsWriteService keyColumnsWriteService;
        /// <summary>
        /// Object class label passed with every delegated call and check, so the shared services
        /// know they handle a constraint.
        /// </summary>
        private readonly string objectClass = "CONSTRAINT";

        public UniqueConstraintsUpdateService(
            RepositoryDbContext repositoryContext,
            IFollowingConstraintWriteService followingConstraintWriteService,
            NameWriteService nameWriteService,
            SourceValidationService sourceValidationService,
            UniqueConstraintColumnsWriteService uniqueConstraintColumnsWriteService) : base(repositoryContext)
        {
            this.writeService = followingConstraintWriteService;
            this.nameWriteService = nameWriteService;
            this.sourceValidationService = sourceValidationService;
            this.keyColumnsWriteService = uniqueConstraintColumnsWriteService;
        }

        public async Task<string> UpdateDescription(int id, string description)
        {
            // GetObject gives null when no row has this id, and that null is passed on as is.
            return await writeService.UpdateDescription(id, description, await GetObject(id), objectClass);
        }

        public async Task<string> UpdateName(int id, string title)
        {
            return await nameWriteService.UpdateName(await GetObject(id), id, title, objectClass);
        }

        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            return await writeService.UpdateCustomField(id, fieldName, value, await GetObject(id), objectClass);
        }

        public async Task<KeyDTO> Update(KeyUpdateDTO model)
		{
            // Column rows are eager-loaded so the diff below can see the constraint's existing
            // columns; GetObject does not load them.
            var key = await RepositoryContext.UniqueConstraints
                    .Include(x => x.UniqueConstraintsColumns)
                    .FirstOrDefaultAsync(x => x.UniqueConstraintId == model.Id);
            // Both checks run before the transaction opens, so a rejected request starts no
            // transaction.
            Validate(model.Id, key, objectClass);
            sourceValidationService.ValidateSource(key, model.Id, objectClass);
            using (var transaction = RepositoryContext.Database.BeginTransaction())
            {
                try
                {
                    key.Name = model.Name;
                    key.Description = model.Description;
                    key.PrimaryKey = model.IsPrimaryKey;
                    // Removal runs before the new-column query is enumerated, since that query
                    // reads key.UniqueConstraintsColumns lazily.
                    keyColumnsWriteService.RemoveColumns(model, key);
                    // Keeps model columns whose ColumnId the constraint lacks; for example,
                    // existing columns 1 and 2 with model columns 2 and 3 yield only 3.
                    var newColumns = model.Columns.Where(x => !key.UniqueConstraintsColumns.Any(y => y.ColumnId == x.ColumnId));
                    keyColumnsWriteService.AddNewConstraintColumns(newColumns, key);
                    // One save writes the field changes, removals and additions together, so the
                    // commit or rollback covers all of them.
                    await RepositoryContext.SaveChangesAsync();
                    transaction.Commit();
                }
                catch (System.Exception)
                {
                    // The exception is rethrown after rollback, so no DTO is returned for values
                    // that were not saved.
                    transaction.Rollback();
                    throw;
                }
            }
            // Mapped from the tracked entity after commit, so it reflects the saved values.
            return key.SelectDTO();
        }

        protected async Task<UniqueConstraints> GetObject(int id)
        {
            return await RepositoryContext.UniqueConstraints.FirstOrDefaultAsync(x => x.UniqueConstraintId == id);
        }

    }
}
