/*
 * Prepares the parameter list for a dataset query and turns its {{ name }} placeholders into @name
 * markers. The two Append methods merge defaults and session values into the caller's list without
 * touching names already present. ApplyParameters rewrites the query, and GetMissingParameters and
 * RequiresParameters report any placeholder still left.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Brivitro.Persistence.Features.Dashboards.Models;

namespace Brivitro.Persistence.Features.Widgets.Tools;

public static class DatasetSourceParametrizer
{
    public static void AppendDefaultValueParameters(IEnumerable<DatasetParameter> datasetParameters, IList<InputParameter> inputParameters)
    {
        if (datasetParameters == null || inputParameters == null)
        {
            return;
        }

        // Names are compared case-sensitively and a supplied value keeps priority; because both
        // Append methods skip existing names, whichever runs first wins a shared name.
        foreach (DatasetParameter param in datasetParameters?.Where(param => !inputParameters.Any(inputParam => inputParam.Name.Equals(param.Name))))
        {
            inputParameters.Add(new InputParameter(param.Name, param.DefaultValue));
        }
    }

    public static void AppendSessionParameters(IEnumerable<InputParameter> sessionParameters, IList<InputParameter> inputParameters)
    {
        if (sessionParameters == null || inputParameters == null)
        {
            return;
        }

        foreach (InputParameter parameter in sessionParameters)
        {
            if (!inputParameters.Any(inputParam => inputParam.Name.Equals(parameter.Name)))
            {
                inputParameters.Add(parameter);
            }
        }
    }

    public static string ApplyParameters(string query, IEnumerable<InputParameter> parameters)
    {
        if (string.IsNullOrEmpty(query))
        {
            return string.Empty;
        }

        if (parameters == null)
        {
            return query;
        }

        foreach (InputParameter parameter in parameters)
        {
            // With a parameter named id, "WHERE x = {{ id }}" becomes "WHERE x = @id"; spaces
            // inside the braces are optional.
            query = Regex.Replace(query, @"\{\{\s*" + parameter.Name + @"\s*\}\}", @$"@{parameter.Name}");
        }

        return query;
    }

    public static string[] GetMissingParameters(string query)
    {
        // Returns whole tokens with their braces, for example "{{ region }}", and counts any
        // leftover, including BRIVITRO macros that were never expanded.
        var pattern = new Regex(@"\{\{\s*[^{}]+\s*\}\}");
        return pattern.Matches(query)
            .Select(match => match.Value.Trim())
            .ToArray();
    }

    public static bool RequiresParameters(string query)
    {
        string[] missingParameters = GetMissingParameters(query);

        if (missingParameters == null)
        {
            return false;
        }

        return missingParameters.Length > 0;
    }
}
