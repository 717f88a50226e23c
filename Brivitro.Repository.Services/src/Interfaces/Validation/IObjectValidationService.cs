/*
 * Declares an asynchronous, cancellable check over a batch of ids that returns a List of ints.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Validation;

public interface IObjectValidationService
{
    Task<List<int>> Exists(IEnumerable<int> ids, CancellationToken cancellationToken = default);
}
