/*
 * Rating breakdown: average, vote count, a percentage for each rating value, and whether a rating
 * was already given. The constructor starts Percentage as an empty list, so callers can add to it
 * without a null check.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Feedback.DTO
{
	public class RatingPercentage
	{
		public int Value { get; set; }
		public decimal Percentage { get; set; }
		public RatingPercentage(int value, decimal percentage)
		{
			this.Value = value;
			this.Percentage = percentage;
		}
	}
	public class RatingSummaryDTO
	{
		public decimal Average { get; set; }
		public int Votes { get; set; }
		public IList<RatingPercentage> Percentage { get; set; }
		public RatingSummaryDTO()
		{
			this.Percentage = new List<RatingPercentage>();
		}

		public bool AlreadyRated { get; set; }
	}
}
