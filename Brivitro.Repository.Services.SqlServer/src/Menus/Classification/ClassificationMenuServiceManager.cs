/*
 * Builds a classification menu tree by loading classifications from the database through the tree
 * service, fetching their custom field values, then handing both to the preparation service. The
 * steps must run in this order, since the value lookup takes the classifications just loaded.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Classification.DTO;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Classification
{
    public class ClassificationMenuServiceManager: BaseService
    {
        private readonly ClassificationTreeService service;
        private readonly ClassificationTreeDataPreparationService dataPreparationService;

        public ClassificationMenuServiceManager(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
            service = new ClassificationTreeService(repositoryContext);
            dataPreparationService = new ClassificationTreeDataPreparationService();
        }

        /// <summary>
        /// Each call runs both queries again. The returned nodes are a single flat list sorted by
        /// display name, produced in memory by the preparation service.
        /// </summary>
        public async Task<IEnumerable<MenuNodeDTO>> GetTree(CancellationToken ct = default)
        {
            var objects = await service.GetClassifications(ct);
            var customFieldValues = await service.GetCustomFieldValues(objects, ct);
            return dataPreparationService.GetTreeData(objects, customFieldValues);
        }
    }
}
