/*
 * Answers lookup questions for variable processing by reading columns and lookups through the unit
 * of work, blocking on each async repository call with Result.
 */
using Brivitro.DataQuality.Interfaces;

namespace Brivitro.Persistence.Features.DataQuality.Rules;

public class DataQualityLookupValuesVariableProcessorRepositoryDataProvider : ILookupValuesVariableProcessorRepositoryDataProvider
{
    private readonly IUnitOfWork unitOfWork;

    public DataQualityLookupValuesVariableProcessorRepositoryDataProvider(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public int? GetLinkedLookupId(int columnId)
    {
        // If the repository returns null for the column, the method returns null instead of
        // throwing.
        var result = unitOfWork.ColumnsRepository.GetByIdAsync(columnId).Result;
        return result?.LookupId;
    }

    public List<string> GetLookupApprovedValues(int lookupId)
    {
        return unitOfWork.LookupsRepository.GetLookupApprovedValuesAsync(lookupId).Result;
    }
}
