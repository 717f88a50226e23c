/*
 * Supplies a base query over DomainLinks. The filter is an expression tree a LINQ provider can
 * translate, and the result stays an IQueryable for further composition.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces
{
    public interface IDomainLinkQueryProviderService
    {
        Task<IQueryable<EntityFrameworkModel.Models.DomainLinks>> GetBaseDomainLinksQuery(Expression<Func<EntityFrameworkModel.Models.DomainLinks, bool>> filterExpression, CancellationToken ct = default);
    }
}
