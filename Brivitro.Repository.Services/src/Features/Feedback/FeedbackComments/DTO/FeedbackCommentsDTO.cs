/*
 * Client views of feedback comments. Each comment carries its author, UTC times, action string and
 * an edit flag for the current user. The container pairs a comments list with a separately
 * supplied total count.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Users.DTO;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;

public class FeedbackCommentsDTO
{
	public int CommentID { get; set; }
	public int FeedbackID { get; set; }
	[DateTimeUtc]
	public DateTime Created { get; set; }
	[DateTimeUtc]
	public DateTime Updated { get; set; }
	[XSSProtection]
	public string Comment { get; set; }
	public UserDTO User { get; set; }
	public string Action { get; set; }
	public bool IsEditableByCurrentUser { get; set; }
}

public class FeedbackCommentsDTOContainer
{
	public int TotalCommentsCount { get; set; }
	public IList<FeedbackCommentsDTO> Comments { get; set; }

	/// <summary>
	/// Starts with an empty list, so callers can read or add comments without a null check.
	/// </summary>
	public FeedbackCommentsDTOContainer()
	{
		Comments = new List<FeedbackCommentsDTO>();
	}
}
