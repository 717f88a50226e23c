/*
 * Rating figures: an optional average, a vote count and an optional user rating.
 */
namespace Brivitro.Repository.Services.Features.Feedback.DTO
{
	public class RatingDTO
	{
		public double? Average { get; set; }
		public int Votes { get; set; }
		public int? UserRating { get; set; }
	}
}
