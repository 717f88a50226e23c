/*
 * Fills a SQL placeholder in query text. Without the business domains module, the placeholder
 * becomes a clause excluding business-domain rows; with the module, it is removed.
 */
using System;
using Brivitro.CommonModels.Models.Features.Domains;

namespace Brivitro.Repository.Services.Features.Feedback.Tools;

public static class BusinessDomainsFilter
{
    public const string CUSTOM_PARAMETER_NAME = "{@CUSTOM_BUSINESS_TYPES_FILTER}";

    public static readonly string businessDomainFilter =
        $"AND [domain].[type] <> '{DomainType.TypeToString(DomainType.DomainTypeEnum.BusinessDomain)}'";

    public static string AppendBusinessDomainsFilter(string input, bool hasBusinessDomainsModule)
    {
        // Null or empty text, and text without the placeholder, are returned unchanged.
        if (string.IsNullOrEmpty(input) || !input.Contains(CUSTOM_PARAMETER_NAME))
        {
            return input;
        }

        var filter = hasBusinessDomainsModule ? string.Empty : businessDomainFilter;
        // The replacement ignores case and replaces every occurrence of the placeholder.
        return input.Replace(CUSTOM_PARAMETER_NAME, filter, StringComparison.InvariantCultureIgnoreCase);
    }
}
