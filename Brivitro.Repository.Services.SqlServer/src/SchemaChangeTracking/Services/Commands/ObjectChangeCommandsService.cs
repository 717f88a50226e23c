/*
 * Updates only the description of one schema change record of a chosen kind, without loading it
 * first. UpdateDescription builds a stub entity holding just the Id, and Attach puts it into the
 * context set that matches its concrete type. The description is then marked changed, set and
 * saved.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.Commands;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.SqlServer.Services.ChangeTracking;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Commands
{
    public class ObjectChangeCommandsService : BaseService, ISCTCommandsService
    {
        public ObjectChangeCommandsService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        /// <summary>
        /// T should be one of the six types Attach handles; for any other type nothing is attached
        /// before the save. The returned value is the Id passed in the DTO, e.g. Id 42 returns 42.
        /// </summary>
        public async Task<int> UpdateDescription<T>(DescriptionUpdateDTO descriptionUpdateDTO) where T : class, ISCTChange, new()
        {
            try
            {
                T entity = new T
                {
                    Id = descriptionUpdateDTO.Id
                };

                Attach(entity);

                MarkAsModified(entity, x => x.Description);

                entity.Description = descriptionUpdateDTO.Description;

                await RepositoryContext.SaveChangesAsync();
                return entity.Id;
            }
            catch (Exception e)
            {
                // Every failure, from attaching, marking or saving, is rethrown as
                // ObjectNotFoundException carrying only the original message.
                throw new ObjectNotFoundException(e.Message);
            }
        }

        private void Attach(ISCTChange entity)
        {
            // Pattern matching on the runtime type picks the DbSet; when no case matches, the
            // method does nothing.
            switch (entity)
            {
                case TablesChanges item:
                    RepositoryContext.TablesChanges.Attach(item);
                    break;
                case ColumnsChanges item:
                    RepositoryContext.ColumnsChanges.Attach(item);
                    break;
                case TriggersChanges item:
                    RepositoryContext.TriggersChanges.Attach(item);
                    break;
                case ProceduresChanges item:
                    RepositoryContext.ProceduresChanges.Attach(item);
                    break;
                case ParametersChanges item:
                    RepositoryContext.ParametersChanges.Attach(item);
                    break;
                case ReportsChanges item:
                    RepositoryContext.ReportsChanges.Attach(item);
                    break;
            }
        }
    }
}
