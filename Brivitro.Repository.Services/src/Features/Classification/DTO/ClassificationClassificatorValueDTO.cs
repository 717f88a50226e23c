/*
 * Immutable classificator value with its count and a percentage that is rounded once, at
 * construction.
 */
namespace Brivitro.Repository.Services.Features.Classification.DTO
{
    public class ClassificationClassificatorValueDTO
    {
        public string Value { get; }
        public int Count { get; }
        public decimal Percentage { get; }

        public ClassificationClassificatorValueDTO(string value, int count, decimal percentage)
        {
            Value = value;
            Count = count;
            // Uses banker's rounding to one place, so 12.25 gives 12.2 and 12.35 gives 12.4.
            Percentage = decimal.Round(percentage, 1);
        }
    }
}
