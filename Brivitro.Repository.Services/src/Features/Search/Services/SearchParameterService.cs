/*
 * Collects a search query's values as SQL parameters, grouped by field. AddParameter names each
 * value from a running counter, GetNames returns a field's names for writing the query text, and
 * GetParameters returns every value for execution, so names and values stay aligned within one
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services.Features.Search.Services;

public class SearchParameterService : ISearchParameterService
{
    private readonly IDictionary<string, IDictionary<string, string>> searchParametersDictionary;
    private int parameterCount;

    public const string PARAMETER_PREFIX = "@param";

    public SearchParameterService()
    {
        searchParametersDictionary = new Dictionary<string, IDictionary<string, string>>();
    }

    public void AddParameter(string fieldName, string value)
    {
        if (!searchParametersDictionary.ContainsKey(fieldName))
            searchParametersDictionary.Add(fieldName, new Dictionary<string, string>());

        // The counter is shared by all fields and never reset, so names are unique per instance.
        // Adding to name, then description, then name yields @param0 and @param2 under name and
        // @param1 under description.
        searchParametersDictionary[fieldName].Add($"{PARAMETER_PREFIX}{parameterCount}", value);
        parameterCount++;
    }

    public IEnumerable<string> GetNames(string fieldName)
    {
        searchParametersDictionary.TryGetValue(fieldName, out var parameters);
        
        // Asking for a field that never received a value throws BrivitroArgumentException rather
        // than returning an empty list.
        if (parameters is null) 
            throw new BrivitroArgumentException($"No parameters found for field name: {fieldName}");

        return parameters?.Keys;
    }

    public IEnumerable<SqlParameter> GetParameters()
    {
        var sqlParameters = new List<SqlParameter>();
        foreach (var entry in searchParametersDictionary)
        {
            sqlParameters.AddRange(entry.Value.Select(parameter => new SqlParameter(parameter.Key, parameter.Value)));
        }
        return sqlParameters;
    }
}
