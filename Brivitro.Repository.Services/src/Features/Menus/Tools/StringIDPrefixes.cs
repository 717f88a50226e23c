/*
 * Holds the string identifiers used in node ids: single letters for database folders, glossaries,
 * terms, policies, rules and categories, and REPORTING for reportings.
 */
namespace Brivitro.Repository.Services.Features.Menus.Tools;

public static class StringIDPrefixes
{
    public static readonly string DatabaseFolderIdentifier = "D";
    public static readonly string GlossaryIdentifier = "G";
    public static readonly string TermIdentifier = "T";
    public static readonly string PolicyIdentifier = "P";
    public static readonly string RuleIdentifier = "R";
    public static readonly string CategoryIdentifier = "C";
    public static readonly string ReportingsIdentifier = "REPORTING";
}
