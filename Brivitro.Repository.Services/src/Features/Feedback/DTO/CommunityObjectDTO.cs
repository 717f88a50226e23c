/*
 * Read model for one community item, built either from feedback or from a workflow history entry,
 * with the author login, UTC creation time, type, feedback body, link and workflow status.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using System;

namespace Brivitro.Repository.Services.Features.Feedback.DTO;

public class CommunityObjectDTO
{
	public int ID { get; set; }
	public string UserLogin { get; set; }
	[DateTimeUtc]
	public DateTime CreatedAt { get; set; }
	public ValueNameDTO Type { get; set; }
	public FeedbackDTO Feedback { get; set; }
	public CommunityLinkDTO Link { get; set; }
	public WorkflowStatusDTO WorkflowStatus { get; set; }
}
