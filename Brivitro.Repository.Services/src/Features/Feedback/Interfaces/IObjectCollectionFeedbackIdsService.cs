/*
 * Declares a lookup of feedback id rows for one object, given by integer id and a class string,
 * filtered by collection parameters.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces;

public interface IObjectCollectionFeedbackIdsService
{
    Task<List<ObjectFeedbackIDsResult>> GetFeedbackIDs(int objectID, string objectClass,
        CollectionFeedbackParameters parameters, CancellationToken ct);
}
