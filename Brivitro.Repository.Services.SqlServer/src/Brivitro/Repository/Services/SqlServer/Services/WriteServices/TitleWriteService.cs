/*
 * Sets an object's title to the result of StringFieldLimiter.GetTitle and saves the context.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Services;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Services.WriteServices
{
    public class TitleWriteService : BaseService
    {
        public TitleWriteService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        public async Task<ITitle> UpdateTitle(ITitle titleObject, string title)
        {
            // The stored title is the limiter's output, which callers read back from the object
            // instead of reusing their argument.
            titleObject.Title = StringFieldLimiter.GetTitle(title);

            await RepositoryContext.SaveChangesAsync();
            return titleObject;
        }
    }
}
