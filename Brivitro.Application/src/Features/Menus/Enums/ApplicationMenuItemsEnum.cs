/*
 * Identifies top-level and nested application menu items by number.
 */
namespace Brivitro.Application.Features.Menus.Enums;

public enum ApplicationMenuItemsEnum
{
    Home = 1,
    StewardHub = 2,
    Explore = 3,
    DataGovernance = 4,
    DataQuality = 5,
    Domains = 6,
    Classifications = 7,
    Catalog = 8,
    DataLineage = 9,
    DataSources = 10,
    ReportCatalog = 11,
    Glossaries = 12,
    ReferenceData = 13,
    Dashboards = 14,
    KnowledgeBase = 15,
    Manage = 16,
    Settings = 17,
    UserManagement = 18,
    SystemSettings = 19,
    CatalogSettings = 20,
    /// <summary>
    /// AllBadges and Badge have no explicit values, so they continue from 20 and become 21 and 22;
    /// inserting a member before them shifts both.
    /// </summary>
    AllBadges,
    Badge
}
