/*
 * Contract for a described initialization step: ShouldInitialize reports whether work is needed
 * and Initialize performs it, returning a Result.
 */
using Brivitro.Persistence.Common.Models;
using System.Threading.Tasks;
using System.Threading;

namespace Brivitro.Api.Initializers;

public interface IInitializer
{
    string Description { get; }
    Task<bool> ShouldInitialize(CancellationToken cancellationToken = default(CancellationToken));
    Task<global::Brivitro.Persistence.Common.Models.Result> Initialize(CancellationToken cancellationToken = default(CancellationToken));
}
