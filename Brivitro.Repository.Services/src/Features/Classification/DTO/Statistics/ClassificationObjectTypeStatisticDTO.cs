/*
 * Read-only classification coverage figures for one object class. Percentage is taken as given,
 * not computed from the counts, and rounded to one decimal with Math.Round's default to-even
 * midpoint rule: 12.25 becomes 12.2 and 12.35 becomes 12.4.
 */
using Brivitro.Persistence.Common.Models;
using System;

namespace Brivitro.Repository.Services.Features.Classification.DTO.Statistics;
public class ClassificationObjectTypeStatisticDTO
{
    public int TotalCount { get; }
    public int ClassifiedCount { get; }
    public decimal Percentage { get; }

    public ValueNameDTO ObjectClass { get; private set; }

    public ClassificationObjectTypeStatisticDTO(int totalCount, int classifiedCount, decimal percentage, ValueNameDTO objectClass)
    {
        TotalCount = totalCount;
        ClassifiedCount = classifiedCount;
        Percentage = Math.Round(percentage, 1);
        ObjectClass = objectClass;
    }
}
