/*
 * Pairs the glossary a term currently belongs to with a target glossary, reading the source
 * glossary from the term's GlossaryTerms DatabaseId.
 */
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Services;

public class TermGlossaryModificationAttributeService
    : BaseService, ITermGlossaryModificationAttributeService
{
    public TermGlossaryModificationAttributeService(RepositoryDbContext repositoryContext) :
        base(repositoryContext)
    { }

    /// <summary>
    /// If no GlossaryTerms row has termId, FirstOrDefaultAsync yields 0, giving [0,
    /// targetGlossaryId]. Example: term 5 in glossary 12 with target 20 returns [12, 20].
    /// </summary>
    public async Task<int[]> GetGlossariesId(int termId, int targetGlossaryId)
    {
        var sourceGlossaryId = await RepositoryContext.GlossaryTerms
            .Where(x => x.TermId == termId)
            .Select(x => x.DatabaseId)
            .FirstOrDefaultAsync();

        return new[]
        {
            sourceGlossaryId,
            targetGlossaryId
        };
    }
}
