/*
 * Feedback body sent to clients: comment text, optional rating and resolved state, a comments
 * container, and flags saying whether the item can be reopened or closed.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using System;

namespace Brivitro.Repository.Services.Features.Feedback.DTO;

public class FeedbackDTO
{
	[DateTimeUtc]
	public DateTime Updated { get; set; }
	[XSSProtection]
	public string Comment { get; set; }
	public int? Rating { get; set; }
	public bool? Resolved { get; set; }
	public FeedbackCommentsDTOContainer CommentsContainer { get; set; }
    public bool IsOpenable { get; set; }
    public bool IsCloseable { get; set; }
}
