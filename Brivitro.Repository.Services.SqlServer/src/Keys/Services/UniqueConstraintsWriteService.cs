/*
 * Dispatches unique-constraint writes: create, update and the single-field updates are forwarded
 * unchanged to the injected create and update services, while deletion is done here. Delete loads
 * the constraint and rejects missing ones and those whose source is DBMS. It then removes the
 * constraint's column rows and the constraint itself in one save.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.Features.Keys.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Keys.Services
{
    public class UniqueConstraintsWriteService : BaseService, IConstraintWriteService, IConstraintUpdateService, IConstraintCreateService, ICustomFieldsWriteMarkerService
    {
        /// <summary>
        /// Injected through the same interfaces this class implements; every update method forwards
        /// to it with its arguments unchanged.
        /// </summary>
        private readonly IConstraintUpdateService updateService;
        private readonly IConstraintCreateService createService;

        public UniqueConstraintsWriteService(
            RepositoryDbContext repositoryContext,
            IConstraintCreateService constraintCreateService,
            IConstraintUpdateService constraintUpdateService) : base(repositoryContext)
        {
            createService = constraintCreateService;
            updateService = constraintUpdateService;
        }
        public async Task<KeyDTO> Create(KeyCreateDTO createDTO)
        {
            return await createService.Create(createDTO);
        }
        public async Task<KeyDTO> Update(KeyUpdateDTO model)
        {
            return await updateService.Update(model);
        }
        public async Task<string> UpdateDescription(int id, string description)
        {
            return await updateService.UpdateDescription(id, description);
        }

        public async Task<string> UpdateName(int id, string title)
        {
            return await updateService.UpdateName(id, title);
        }

        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            return await updateService.UpdateCustomField(id, fieldName, value);
        }
        public async Task Delete(int id)
        {
            var entry = await RepositoryContext.UniqueConstraints.FirstOrDefaultAsync(x => x.UniqueConstraintId == id);
            if (entry is null)
            {
                // A missing id fails here before any column rows are touched.
                throw new ObjectNotFoundException();
            }

            // Source is upper-cased before comparing, so "dbms" or "Dbms" also blocks deletion; a
            // null Source makes the expression false and deletion goes ahead.
            if (entry.Source?.ToUpper()?.Equals("DBMS") ?? false)
            {
                throw new System.NotSupportedException();
            }

            // Column rows are loaded by constraint id and removed explicitly alongside the parent
            // row.
            var columns = await RepositoryContext.UniqueConstraintsColumns.Where(x => x.UniqueConstraintId == id).ToListAsync();
            if (columns is not null && columns.Count > 0)
            {
                RepositoryContext.UniqueConstraintsColumns.RemoveRange(columns);
            }

            RepositoryContext.UniqueConstraints.Remove(entry);
            // A single save deletes the column rows and the constraint together.
            await RepositoryContext.SaveChangesAsync();
        }
    }
}
