/*
 * Loads classificators that have at least one of five custom field ids set, maps them to DTOs, and
 * then looks up the column-level values of their fields. A caller passes the result of
 * GetClassifications into GetCustomFieldValues.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Classification.DTO;
using Brivitro.Repository.Services.Features.Classification.Extensions;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Classification;
public class ClassificationTreeService : BaseService
{
    public ClassificationTreeService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {

    }

    public async Task<IEnumerable<ClassificatorDTO>> GetClassifications(CancellationToken ct = default)
    {
        var classificatorDTO = (await RepositoryContext.Classificators
                .Where(x => x.CustomField1Id.HasValue
                    || x.CustomField2Id.HasValue
                    || x.CustomField3Id.HasValue
                    || x.CustomField4Id.HasValue
                    || x.CustomField5Id.HasValue)
                .ToListAsync(ct))
            .SelectDTO();

        // Falls back to an empty sequence if SelectDTO yields null.
        return classificatorDTO ?? Array.Empty<ClassificatorDTO>();
    }

    public async Task<IEnumerable<KeyValuePair<int, string>>> GetCustomFieldValues(IEnumerable<ClassificatorDTO> classificators, CancellationToken ct = default)
    {
        // Null or empty input returns early, without querying the database.
        if (classificators == null || !classificators.Any())
        {
            return Array.Empty<KeyValuePair<int, string>>();
        }

        // Null ids are dropped, and this sequence is only evaluated when the query below runs.
        var customFieldIds = classificators
            .Select(x => x.Fields
                .Select(y => y.Id))
            .SelectMany(x => x)
            .Where(x => x.HasValue);

        // Only the id and value columns are loaded; sorting and deduplication run in memory, so
        // (3,"b"),(1,"a"),(3,"b") becomes (1,"a"),(3,"b").
        return (await RepositoryContext.CustomFieldsValues
            .Where(x => customFieldIds.Contains(x.CustomFieldId) && x.ObjectType.Equals("COLUMN"))
            .Select(x => new EntityFrameworkModel.Models.CustomFieldsValues
            {
                CustomFieldId = x.CustomFieldId,
                Value = x.Value
            })
            .ToListAsync(ct))
            .Select(x => new KeyValuePair<int, string>(x.CustomFieldId, x.Value))
            .OrderBy(x => x.Key)
            .ThenBy(x => x.Value)
            .Distinct();
    }
}
