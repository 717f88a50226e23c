/*
 * Section name constants whose string values equal their identifiers.
 */
namespace Brivitro.Persistence.Features.PortalActivity;

public static class PortalActivitySection
{
    public const string OVERVIEW = "OVERVIEW";
    public const string PANEL = "PANEL";
}
