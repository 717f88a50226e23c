/*
 * Expands placeholder tokens in a dashboard query text before the query is used. An owner token
 * becomes the field name of the Owner custom field, and a connectors token becomes a quoted,
 * comma-separated list of database types that support data quality. ApplyFields copies the query
 * into a StringBuilder and runs the owner step, then the connectors step, on the same builder.
 * Each step leaves its token in place when no replacement can be found.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualitySupportedDatabaseTypes;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence.Features.CustomFields.Interfaces;
using Brivitro.Shared.Enums;
using MediatR;

namespace Brivitro.Application.Features.Dashboards.Tools;

public class DashboardsDynamicFieldsService : IDashboardsDynamicFieldsService
{
    private readonly ICustomFieldsRepository _customFieldsRepository;
    private readonly IMediator _mediator;

    public DashboardsDynamicFieldsService(Brivitro.Persistence.Features.CustomFields.Interfaces.ICustomFieldsRepository customFieldsRepository, MediatR.IMediator mediator)
    {
        _customFieldsRepository = customFieldsRepository;
        _mediator = mediator;
    }
    public async Task<string> ApplyFields(string query)
    {
        var sb = new StringBuilder(query);
        await ApplyOwner(sb);
        await ApplyDatabasesSupportingDQ(sb);
        return sb.ToString();
    }
    private async Task ApplyOwner(StringBuilder builder)
    {
        // Matches {{BRIVITRO_OWNER}} with optional spaces inside the braces, ignoring case.
        const string regexPattern = @"\{\{\s*BRIVITRO_OWNER\s*\}\}";
        // Only the first match is inspected, but builder.Replace swaps every occurrence of that
        // exact spelling; a second token written with different spacing or letter case stays in
        // the text.
        var match = ExecuteRegex(builder.ToString(), regexPattern);

        if (!match.Success)
        {
            return;
        }

        // The owner field is the first cached custom field whose type, upper-cased, parses to User
        // and whose title equals Owner in any letter case.
        var ownerCustomField = (await _customFieldsRepository.GetDefinitionsWithClassificatorsFromCache())
            .FirstOrDefault(customField => Brivitro.Shared.Enums.CustomFieldTypeEnum.StringToType(customField.Type?.ToUpper()) == Brivitro.Shared.Enums.CustomFieldTypeEnum.CustomFieldType.User
                                           && customField.Title.Equals("Owner", System.StringComparison.OrdinalIgnoreCase));

        if (ownerCustomField is null)
        {
            return;
        }
        builder.Replace(match.Value, ownerCustomField.FieldName);
    }
    private async Task ApplyDatabasesSupportingDQ(StringBuilder builder)
    {
        const string regexPattern = @"\{\{\s*CONNECTORS_SUPPORTING_DQ\s*\}\}";
        var match = ExecuteRegex(builder.ToString(), regexPattern);

        if (!match.Success)
        {
            return;
        }

        var query = await _mediator.Send(new Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualitySupportedDatabaseTypes.GetDataQualitySupportedDatabaseTypesQuery());
        // A failed query or an empty or null list leaves the token unreplaced rather than
        // inserting an empty list.
        if (query.IsFailure || query.Value.Items.IsNullOrEmpty())
        {
            return;
        }
        // Each type is wrapped in single quotes and joined with commas, so types X and Y give
        // 'X','Y'.
        var connectorTypesList = $"{string.Join(",", query.Value.Items.Select(type => $"'{type}'"))}";
        builder.Replace(match.Value, connectorTypesList);
    }
    /// <summary>
    /// IgnoreCase lets a token be written in any letter case, such as {{ brivitro_owner }}.
    /// </summary>
    private static Match ExecuteRegex(string input, string pattern)
    {
        return Regex.Match(input, pattern, RegexOptions.IgnoreCase);
    }
}
