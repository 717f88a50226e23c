/*
 * Reads and writes data quality rule definitions through the EF Core context. Listing and counting
 * start from GetRulesBaseQuery, which drops custom SQL rules and flattens each row into
 * DataQualityRuleDefinitionRaw. Sieve then applies the caller's filtering, sorting and paging.
 * Single-rule reads project with AutoMapper, while library and dimension lookups return sorted
 * distinct values. Custom rules are written with the type CUSTOM_SQL, the external flag set and
 * failed-row saving enabled, and each write saves immediately.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;

namespace Brivitro.Persistence.Features.DataQuality.Rules;

internal sealed class DataQualityRulesRepository : Repository<DqRuleDefinitions>, IDataQualityRulesRepository
{
    private readonly CustomRepositoryContext context;
    private readonly ISieveProcessor sieveProcessor;
    private readonly IMapper mapper;

    public DataQualityRulesRepository(CustomRepositoryContext context, ISieveProcessor sieveProcessor, IMapper mapper)
        : base(context)
    {
        this.context = context;
        this.sieveProcessor = sieveProcessor;
        this.mapper = mapper;
    }

    public async Task<IReadOnlyList<DataQualityRuleDefinitionRaw>> GetRulesAsync(
        global::Sieve.Models.SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        var rulesQuery = GetRulesBaseQuery();

        // When the caller gives no sort, rules are ordered by name so Sieve's paging runs over a
        // stable order. When a sort is given, Sieve's own ordering applies instead.
        if (string.IsNullOrWhiteSpace(sieveModel.Sorts))
        {
            rulesQuery = rulesQuery.OrderBy(rule => rule.Name);
        }

        // Apply runs filtering, sorting and paging from the model.
        return await sieveProcessor.Apply(sieveModel, rulesQuery).ToListAsync(cancellationToken);
    }
    
    public async Task<int> GetRuleCountAsync(
        global::Sieve.Models.SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        // Only filtering is applied, with no sorting or paging, so the count covers every matching
        // rule across all pages.
        return await sieveProcessor.ApplyFiltering(sieveModel, GetRulesBaseQuery()).CountAsync(cancellationToken);
    }

    public async Task<DataQualityDetailedRule> GetRuleAsync(int ruleId, CancellationToken cancellationToken = default)
    {
        // Projection runs before the id filter, so the predicate uses the projected RuleId. A
        // missing rule yields null.
        return await context.DqRuleDefinitions
            .ProjectTo<DataQualityDetailedRule>(mapper.ConfigurationProvider)
            .FirstOrDefaultAsync(rule => rule.RuleId == ruleId, cancellationToken);
    }
    
    public Task<bool> ExistsAsync(int ruleId, CancellationToken cancellationToken = default)
    {
        return context.DqRuleDefinitions.AnyAsync(rule => rule.RuleId == ruleId, cancellationToken);
    }

    public async Task<IReadOnlyList<string>> GetLibrariesAsync(
        global::Sieve.Models.SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        // This starts from all definitions rather than the rule list query, so libraries of custom
        // SQL rules are included too.
        return await sieveProcessor.ApplyFiltering(sieveModel, context.DqRuleDefinitions)
            .Select(processor => processor.Library)
            .Distinct()
            .OrderBy(library => library)
            .ToListAsync(cancellationToken);
    }
    
    public async Task<IReadOnlyList<string>> GetDimensionsAsync(
        global::Sieve.Models.SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        // Null dimensions are removed before Distinct, so for dimensions "A", null, "A", "B" the
        // result is "A", "B".
        return await sieveProcessor.ApplyFiltering(sieveModel, context.DqRuleDefinitions)
            .Where(rule => rule.Dimension != null)
            .Select(rule => rule.Dimension)
            .Distinct()
            .OrderBy(library => library)
            .ToListAsync(cancellationToken);
    }

    public async Task<int> CreateCustomRuleAsync(
        DataQualityCreateCustomRule dataQualityCreateCustomRule,
        CancellationToken cancellationToken = default)
    {
        // RuleId is left unset and read back after SaveChangesAsync, once EF Core has filled in
        // the generated key. Description is stored as an empty string rather than taken from the
        // input.
        var ruleDefinition = new DqRuleDefinitions
        {
            ObjectType = dataQualityCreateCustomRule.ObjectType,
            Name = dataQualityCreateCustomRule.Name,
            Type = "CUSTOM_SQL",
            Dimension = dataQualityCreateCustomRule.Dimension,
            Library = dataQualityCreateCustomRule.Library,
            IsExternal = true,
            SavingFailedRowsEnabled = true,
            Description = string.Empty,
            Definition = dataQualityCreateCustomRule.Definition,
            TestedRowsCountDefinition = dataQualityCreateCustomRule.TestedRowsCountDefinition
        };

        context.DqRuleDefinitions.Add(ruleDefinition);
        await context.SaveChangesAsync(cancellationToken);

        return ruleDefinition.RuleId;
    }
    
    public async Task<int> UpdateCustomRuleAsync(
        int ruleId,
        DataQualityUpdateCustomRule dataQualityUpdateRule,
        CancellationToken cancellationToken = default)
    {
        // A detached entity carrying the given RuleId is built rather than loaded, so no read
        // happens before the write.
        var ruleDefinition = new DqRuleDefinitions
        {
            RuleId = ruleId,
            ObjectType = dataQualityUpdateRule.ObjectType,
            Name = dataQualityUpdateRule.Name,
            Type = "CUSTOM_SQL",
            Dimension = dataQualityUpdateRule.Dimension,
            Library = dataQualityUpdateRule.Library,
            IsExternal = true,
            SavingFailedRowsEnabled = true,
            Description = string.Empty,
            Definition = dataQualityUpdateRule.Definition,
            TestedRowsCountDefinition = dataQualityUpdateRule.TestedRowsCountDefinition
        };

        // Update marks every property of the detached entity as modified, so each column is
        // overwritten with the values above. Type is then excluded, so the stored type is kept.
        context.DqRuleDefinitions.Update(ruleDefinition);
        context.DqRuleDefinitions.Entry(ruleDefinition).Property(definition => definition.Type).IsModified = false;
        await context.SaveChangesAsync(cancellationToken);

        // Returns the id that was passed in, unchanged.
        return ruleDefinition.RuleId;
    }
    
    private IQueryable<DataQualityRuleDefinitionRaw> GetRulesBaseQuery()
    {
        // Excluding CUSTOM_SQL keeps user-written rules out of both the list and its count, since
        // both start from this query.
        return context.DqRuleDefinitions
            .Where(rules => rules.Type != "CUSTOM_SQL")
            .Select(rule => new DataQualityRuleDefinitionRaw
            {
                Id = rule.RuleId,
                Name = rule.Name,
                Type = rule.Type,
                ObjectType = rule.ObjectType,
                Library = rule.Library,
                Dimension = rule.Dimension,
                Description = rule.Description,
                DataTypes = rule.DataTypes,
                Restrictions = rule.Restrictions,
                Definition = rule.Definition,
                TestedRowsCountDefinition = rule.TestedRowsCountDefinition,
                IsBuiltIn = rule.IsBuiltIn,
                NullCanBeError = rule.NullCanBeError
            });
    }

    public async Task<bool> IsRuleUnique(string library, string ruleName, CancellationToken cancellationToken = default)
    {
        // Returns true when no rule has both the same library and the same name. The same name in
        // another library still counts as unique.
        return await context.DqRuleDefinitions.AnyAsync(
            rule => rule.Library == library && rule.Name == ruleName,
            cancellationToken) is false;
    }
}
