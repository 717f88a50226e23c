/*
 * Pairs a data source type string with a display name for the three supported kinds: database,
 * glossary and reporting.
 */
using Brivitro.Persistence.Common.Models;
using System;

namespace Brivitro.Repository.Services.Services;

public class DataSourceTypeService
{

    public virtual ValueNameDTO GetDataSourceType(string value) => new ValueNameDTO()
    {
        Value = value,
        DisplayName = GetDisplayName(value)
    };

    /// <summary>
    /// Matching ignores case through ToUpper; for example, "glossary" gives "Glossary" while Value
    /// keeps the original casing. Any other value throws NotSupportedException, and a null value
    /// throws on ToUpper.
    /// </summary>
    private string GetDisplayName(string value)
    {

        switch (value.ToUpper())
        {
            case "DATABASE":
                return "Database";
            case "GLOSSARY":
                return "Glossary";
            case "REPORTING":
                return "Reporting";
            default:
                throw new NotSupportedException($"Specified type ({value}) is not supported.");
        }
    }
}
