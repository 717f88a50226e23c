/*
 * Create request that also names the object the feedback attaches to, by ID and class string.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.DTO
{
	public class FeedbackWithLinkedObjectCreateDTO : FeedbackCreateDTO
	{
		[Required]
		public int ObjectId { get; set; }

		[Required]
		public string ObjectClass { get; set; }

		public FeedbackObjectType ObjectType => FeedbackObjectTypeEnum.StringToType(ObjectClass);
		/// <summary>
		/// Rebuilds the class string from the parsed ObjectType, so the value comes back in the
		/// converter's own spelling.
		/// </summary>
		public string ValidatedObjectClass => FeedbackObjectTypeEnum.TypeToString(ObjectType);
	}
}
