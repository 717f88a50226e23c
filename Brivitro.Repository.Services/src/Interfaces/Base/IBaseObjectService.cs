/*
 * Combines the custom field and display name contracts with asynchronous feedback reads for an
 * object chosen by id and object type. One method returns the feedback items and the other their
 * counts. Both accept the same optional CollectionFeedbackParameters and a cancellation token.
 */
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Base;

public interface IBaseObjectService : IObjectCustomFields, INameableObjectService
{
    /// <summary>
    /// parameters defaults to null and ct to a token that never cancels, so a call needs only the
    /// id and the type.
    /// </summary>
    Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectID, SharedObjectTypeEnum.ObjectType objectType,
        CollectionFeedbackParameters parameters = null,
        CancellationToken ct = default);

    Task<FeedbackCountsDTO> GetFeedbackCount(int objectID, SharedObjectTypeEnum.ObjectType objectType,
        CollectionFeedbackParameters parameters = null,
        CancellationToken ct = default);
}
