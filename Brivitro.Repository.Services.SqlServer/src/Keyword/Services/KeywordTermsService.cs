/*
 * Fetches detailed keyword terms by running a raw SQL query. The query gets the global SQL
 * parameters plus a normalized @keyword parameter, and the rows are converted to DTOs.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Brivitro.Repository.Services.Features.Keyword.Converters;
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Features.Keyword.Services.Tools;
using Brivitro.Repository.Services.SqlServer.Features.Keyword.Tools.QueryBuilders;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Services;

public class KeywordTermsService(RepositoryDbContext repositoryDbContext, IGlobalSQLParametersProvider globalSqlParametersProvider) : IKeywordTermsService
{
    /// <inheritdoc/>
    public async Task<IEnumerable<KeywordTermDetailedDTO>> GetTerms(KeywordParameters keywordParameters, CancellationToken cancellationToken)
    {
        string query = KeywordTermsQueryProvider.GetKeywordTerms();
        SqlParameter[] initialParameters = await globalSqlParametersProvider.GetQueryParametersAsync(cancellationToken);
        // The keyword first loses its punctuation and spaces, so "foo_bar" becomes "foobar". It is
        // then bound as a parameter rather than spliced into the SQL text.
        SqlParameter keywordParameter = new SqlParameter("@keyword", KeywordHelper.GetFormatedKeyword(keywordParameters.Keyword));
        // The global parameters come first and @keyword is appended. The query text must refer to
        // every parameter by name, since FromSqlRaw binds them as given.
        SqlParameter[] finalParameters = initialParameters.Append(keywordParameter).ToArray();

        IEnumerable<KeywordTermDetailed> terms = await repositoryDbContext.KeywordTermDetailed.FromSqlRaw(query, finalParameters).ToListAsync(cancellationToken);
        return terms.ConvertToKeywordTermDetailedDTOs();
    }
}
