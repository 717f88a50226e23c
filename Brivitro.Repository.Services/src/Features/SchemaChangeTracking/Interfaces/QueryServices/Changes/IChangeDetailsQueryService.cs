/*
 * Declares a generic deferred query that returns change records of a type constrained to
 * ISCTChange, selected by a single id.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System.Linq;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes
{
    public interface IChangeDetailsQueryService<T>
        where T : ISCTChange
    {
        IQueryable<T> GetChanges(int id);
    }
}
