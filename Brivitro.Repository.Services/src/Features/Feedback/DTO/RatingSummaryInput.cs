/*
 * Input for a rating summary request: the object's class as text and its id, checked through
 * data-annotation attributes.
 */
using Brivitro.Shared.Enums;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Feedback.DTO
{
    public class RatingSummaryInput
    {
        [Required]
        public string ObjectClass { get; set; }

        [Required]
        public int ObjectId { get; set; }

        /// <summary>
        /// Parsed from ObjectClass each time it is read; nothing is stored.
        /// </summary>
        public FeedbackObjectType ObjectTypeEnum
        {
            get
            {
                return FeedbackObjectTypeEnum
                    .StringToType(ObjectClass);
            }
        }
    }
}
