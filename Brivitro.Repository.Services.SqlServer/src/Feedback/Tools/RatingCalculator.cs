/*
 * Gives the share of links whose feedback rating equals the given value, as a percentage of
 * ratingsCount computed by PercentageCalculator. It returns 0 when that calculator yields no
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools;

public static class RatingCalculator
{
    public static decimal GetFilteredRatingsSum(IList<FeedbackLinks> input, int rating, int ratingsCount)
    {
        int matchingCount = input.Count(x => x.Feedback.Rating == rating);
        return PercentageCalculator.Count(matchingCount, ratingsCount).GetValueOrDefault();
    }
}
