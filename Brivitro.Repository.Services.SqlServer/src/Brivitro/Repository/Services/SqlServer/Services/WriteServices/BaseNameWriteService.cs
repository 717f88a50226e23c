/*
 * Sets a new name on an IName object and persists it through the shared repository context.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Services.WriteServices
{
    public class BaseNameWriteService : BaseService
    {
        public BaseNameWriteService(RepositoryDbContext repositoryContext)
            : base(repositoryContext)
        {
        }

        /// <summary>
        /// Saves every pending change tracked by RepositoryContext, not only this name, and returns
        /// the same object it was given.
        /// </summary>
        public async Task<IName> UpdateName(IName nameObject, string name)
        {
            nameObject.Name = name;
            await RepositoryContext.SaveChangesAsync();

            return nameObject;
        }
    }
}
