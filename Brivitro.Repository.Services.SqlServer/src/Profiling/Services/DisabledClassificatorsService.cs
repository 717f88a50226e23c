/*
 * Finds which classificators block profiling output for a column. Classificators with any
 * profiling-disabled setting are loaded once per service instance and cached. Each request filters
 * them by one of two property name patterns: ProfilingDisabled for distribution or
 * ProfilingValuesDisabled for values. For each of the five custom field slots, the classificator's
 * comma-separated blocked values are compared with the column's value for the linked custom field.
 * Titles of classificators with any overlap are returned.
 */
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace Brivitro.Repository.Services.SqlServer.Features.Profiling.Services;

public class DisabledClassificatorsService : BaseService, IDisabledClassificatorsService
{
    /// <summary>
    /// Lazy cache that is filled on first use and kept for the instance's lifetime, so this
    /// instance does not see later edits to classificators.
    /// </summary>
    private List<Classificators> disabledClassificators;
    
    public DisabledClassificatorsService(RepositoryDbContext repositoryContext) : base(repositoryContext) 
    {
    }

    public Task<IEnumerable<string>> GetDisabledDistributionClassificators(Columns column, IEnumerable<CustomFields> cfDefinitions, CancellationToken ct)
    {
        // The {0} placeholder is replaced by slot numbers 1 to 5, for example
        // CustomField3ProfilingDisabled.
        return GetDisabledClassificators(column, cfDefinitions, "CustomField{0}ProfilingDisabled", ct);
    }
    
    public Task<IEnumerable<string>> GetDisabledProfilingValuesClassificators(Columns column, IEnumerable<CustomFields> cfDefinitions, CancellationToken ct)
    {
        return GetDisabledClassificators(column, cfDefinitions, "CustomField{0}ProfilingValuesDisabled", ct);
    }

    private async Task SetDisabledClassificatorsCache(CancellationToken ct)
    {
        if (disabledClassificators == null)
        {
            // The query keeps rows where any of the ten settings is set, so one load serves both
            // the distribution and the values patterns.
            var classificators = await RepositoryContext.Classificators
            .Where(c => c.CustomField1ProfilingDisabled != null || c.CustomField1ProfilingValuesDisabled != null ||
                        c.CustomField2ProfilingDisabled != null || c.CustomField2ProfilingValuesDisabled != null ||
                        c.CustomField3ProfilingDisabled != null || c.CustomField3ProfilingValuesDisabled != null ||
                        c.CustomField4ProfilingDisabled != null || c.CustomField4ProfilingValuesDisabled != null ||
                        c.CustomField5ProfilingDisabled != null || c.CustomField5ProfilingValuesDisabled != null)
                        
            .ToListAsync(ct);

            disabledClassificators = classificators;
        }
    }
    
    private async Task<IEnumerable<string>> GetDisabledClassificators(Columns column, IEnumerable<CustomFields> cfDefinitions,
        string disabledCfPropertyName, CancellationToken ct)
    {
        var profilingClassificators = await GetDisabledProfilingClassificators(disabledCfPropertyName, ct);

        var result = new List<string>();
        foreach (var classificator in profilingClassificators)
        {
            if (CheckIfHasAnyDisabledValues(column, cfDefinitions, classificator, disabledCfPropertyName))
            {
                result.Add(classificator.Title);
            }
        }

        return result;
    }
    
    private async Task<IEnumerable<Classificators>> GetDisabledProfilingClassificators(string disabledCfPropertyName, CancellationToken ct)
    {
        await SetDisabledClassificatorsCache(ct);
        
        // Narrows the cached rows to those with a non-null value in any of the five properties of
        // the requested pattern.
        return disabledClassificators
            .Where(c =>
            {
                for (var i = 1; i <= 5; i++)
                {
                    if (GetClassificatorPropertyValue<string>(string.Format(disabledCfPropertyName, i), c) != null)
                    {
                        return true;
                    }
                }

                return false;
            });
    }

    private bool CheckIfHasAnyDisabledValues(Columns column, IEnumerable<CustomFields> cfDefinitions, 
        Classificators classificator, string disabledCfPropertyName)
    {
        for (var i = 1; i <= 5; i++)
        {
            // Slot i pairs the disabled property for i with CustomField{i}Id, and the first slot
            // with a match ends the search.
            if (CheckIfHasAnyDisabledCfValues(column, cfDefinitions, classificator, string.Format(disabledCfPropertyName, i), string.Format("CustomField{0}Id", i)))
            {
                return true;
            }
        }

        return false;
    }

    private bool CheckIfHasAnyDisabledCfValues(Columns column, IEnumerable<CustomFields> cfDefinitions,
        Classificators classificator, string cfDisabledProperty, string cfIdProperty)
    {
        var disabledValues = SplitString(GetClassificatorPropertyValue<string>(cfDisabledProperty, classificator));

        // A null or empty disabled list returns false before the custom field lookup.
        if (!disabledValues.Any()) return false;

        var cfId = GetClassificatorPropertyValue<int?>(cfIdProperty, classificator);

        var columnValues = GetCfValues(column, cfDefinitions, cfId);

        // Example: the disabled text "Secret, PII" gives Secret and PII, and a column value
        // "PII,Public" gives PII and Public. They share PII, so the classificator counts. The
        // string comparison is ordinal and case-sensitive.
        return columnValues.Intersect(disabledValues).Any();
    }

    private static IEnumerable<string> SplitString(string data)
    {
        // Splits on commas, trims each piece and drops empty ones, so ",a, ,b" becomes a and b;
        // null input yields an empty sequence.
        return data?.Split(",")
            .Select(x => x.Trim())
            .Where(x => !string.IsNullOrEmpty(x)) ?? [];
    }

    private IEnumerable<string> GetCfValues(Columns column, IEnumerable<CustomFields> cfDefinitions, int? cfId)
    {
        // A slot without a custom field id, or with an id that is not in cfDefinitions,
        // contributes no column values.
        if (!cfId.HasValue) return [];
        var customField = cfDefinitions.FirstOrDefault(cf => cf.CustomFieldId == cfId.Value);
        if (customField == null) return [];
        
        var propertyName = customField.FieldName;
        // The custom field's FieldName names a property on Columns, matched case-insensitively.
        // Its value is read as a string, so a non-string value becomes null and yields nothing.
        var property = typeof(Columns).GetProperty(propertyName, System.Reflection.BindingFlags.Instance | 
                                                                 System.Reflection.BindingFlags.Public | 
                                                                 System.Reflection.BindingFlags.IgnoreCase);
        return SplitString(property.GetValue(column) as string);
    }

    private static T GetClassificatorPropertyValue<T>(string propName, Classificators classificator)
    {
        // Reads a property by name through reflection; when T is int?, a stored null casts to
        // null.
        return (T)typeof(Classificators).GetProperty(propName).GetValue(classificator);
    }
}
