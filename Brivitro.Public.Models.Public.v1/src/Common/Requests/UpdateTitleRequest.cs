/*
 * Request body whose only content is a Title string, settable only at initialization.
 */
namespace Brivitro.Public.Models.Public.v1.Common.Requests;

public sealed record UpdateTitleRequest
{
    public string Title { get; init; }
}
