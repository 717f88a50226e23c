/*
 * Supplies a base query over AreaLinks. The filter comes as an expression tree, which a LINQ
 * provider can translate. The result stays an IQueryable so callers can keep composing it.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces
{
    public interface IAreaLinkQueryProviderService
    {
        Task<System.Linq.IQueryable<EntityFrameworkModel.Models.AreaLinks>> GetBaseAreaLinksQuery(Expression<Func<EntityFrameworkModel.Models.AreaLinks, bool>> filterExpression, CancellationToken ct = default);
    }
}
