/*
 * Create request for feedback; FeedbackMapper uses RequiresAction to let a comment start as an
 * open, unresolved item.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.DTO;

public class FeedbackCreateDTO : BaseFeedbackWriteDTO
{
	public bool RequiresAction { get; set; }
}
