/*
 * Request body whose only content is a Description string, settable only at initialization.
 */
namespace Brivitro.Public.Models.Public.v1.Features.Columns.Responses;

public class UpdateDescriptionRequest
{
    public string Description { get; init; }
}
