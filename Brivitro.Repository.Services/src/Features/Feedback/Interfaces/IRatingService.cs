/*
 * Declares rating reads. One returns a single rating for an object class and id; the other returns
 * an int-keyed dictionary of ratings for one table's columns.
 */
using Brivitro.Repository.Services.Features.Feedback.DTO;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces;

public interface IRatingService
{
    Task<RatingDTO> GetForObject(string objectClass, int objectId, CancellationToken ct);
    Task<Dictionary<int, RatingDTO>> GetForColumns(int tableId, CancellationToken ct);
}
