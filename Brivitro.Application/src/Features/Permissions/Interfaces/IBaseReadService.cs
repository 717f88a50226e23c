/*
 * Reads a collection of T, optionally filtered by one integer; null means no filter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Permissions.Interfaces;
public interface IBaseReadService<T> where T : class
{
    Task<IEnumerable<T>> GetCollection(int? filterProperty = null);
}
