/*
 * Defines the role actions a permission can grant, each as both an enum member and an upper-case
 * string code, and maps every action to a display group, a display name and, for some, a tooltip.
 * TypeToString, StringToType and roleActionsDictionary convert between the enum and string forms,
 * and the switches throw NotSupportedException on anything unmapped. Display names and tooltips
 * are looked up by string code, so callers holding an enum convert it first. A new action has to
 * be added to the constants, the enum, both switches and all three dictionaries together, or some
 * lookups will throw for it.
 */
namespace Brivitro.Persistence.Common.Enums;

public static class RoleActionType
{
    /// <summary>
    /// The string codes are compile-time constants, so they can serve as case labels in
    /// StringToType and GetTooltip.
    /// </summary>
    public const string WEB_ACCESS = "WEB_ACCESS";
    public const string DOCUMENTATION_VIEW = "DOCUMENTATION_VIEW";
    public const string DOCUMENTATION_EDIT = "DOCUMENTATION_EDIT";
    public const string COMMUNITY_VIEW = "COMMUNITY_VIEW";
    public const string COMMUNITY_EDIT = "COMMUNITY_EDIT";
    public const string SOURCE_CONNECTION_VIEW = "SOURCE_CONNECTION_VIEW";
    public const string PROFILING_VIEW_DISTRIBUTION = "PROFILING_VIEW_DISTRIBUTION";
    public const string PROFILING_VIEW_DATA = "PROFILING_VIEW_DATA";
    public const string SCRIPTS_VIEW = "SCRIPTS_VIEW";
    public const string SCHEMA_CHANGES_VIEW = "SCHEMA_CHANGES_VIEW";
    public const string AI_DESCRIPTION_GENERATE = "AI_DESCRIPTION_GENERATE";
    public const string ADMIN = "ADMIN";
    public const string HISTORY_VIEW = "HISTORY_VIEW";
    public const string BADGE = "BADGE";
    public const string MANAGE_EXTERNAL_QUERIES = "MANAGE_EXTERNAL_QUERIES";

    /// <summary>
    /// The members have no explicit values, so their numbers follow declaration order from 0
    /// (WebAccess) to 14 (ManageExternalQueries), and inserting a member in the middle shifts every
    /// later number.
    /// </summary>
    public enum RoleAction
    {
        WebAccess,
        DocumentationView,
        DocumentationEdit,
        CommunityView,
        CommunityEdit,
        SourceConnectionView,
        ProfilingViewDistribution,
        ProfilingViewData,
        ScriptsView,
        SchemaChangesView,
        AIDescriptionGenerate,
        Admin,
        HistoryView,
        Badge, 
        ManageExternalQueries
    }
    
    /// <summary>
    /// Group labels are mixed-case display text, unlike the upper-case action codes.
    /// </summary>
    public const string GENERAL = "General";
    public const string BASIC = "Basic";
    public const string ADVANCED = "Advanced";
    public const string COMMUNITY = "Community";

    /// <summary>
    /// Lists each group exactly once, in the order General, Community, Basic, Advanced, which
    /// differs from the order the constants are declared in; every value in roleActionToGroup is
    /// one of these four.
    /// </summary>
    public static readonly IEnumerable<string> groupsCollection = new List<string>() { GENERAL, COMMUNITY, BASIC, ADVANCED};
    /// <summary>
    /// Assigns each of the 15 actions to one group: General has 2, Community 2, Basic 4 and
    /// Advanced 7. HistoryView sits among the Advanced entries but maps to BASIC. A duplicate key
    /// in this initializer would throw when the class is first used.
    /// </summary>
    public static readonly Dictionary<RoleAction, string> roleActionToGroup = new()
    {
        { RoleAction.WebAccess, GENERAL },
        { RoleAction.Admin, GENERAL },
        
        { RoleAction.CommunityView, COMMUNITY },
        { RoleAction.CommunityEdit, COMMUNITY },
        
        { RoleAction.DocumentationView, BASIC },
        { RoleAction.DocumentationEdit, BASIC },
        { RoleAction.SchemaChangesView, BASIC },

        { RoleAction.SourceConnectionView, ADVANCED },
        { RoleAction.ProfilingViewDistribution, ADVANCED },
        { RoleAction.ProfilingViewData, ADVANCED },
        { RoleAction.ScriptsView, ADVANCED },
        { RoleAction.HistoryView, BASIC },
        { RoleAction.AIDescriptionGenerate, ADVANCED },
        { RoleAction.Badge, ADVANCED },
        { RoleAction.ManageExternalQueries, ADVANCED }
    };
    
    /// <summary>
    /// Holds the same enum-to-code pairs as TypeToString, but reading a missing key through the
    /// indexer throws KeyNotFoundException rather than NotSupportedException.
    /// </summary>
    public static readonly Dictionary<RoleAction, string> roleActionsDictionary = new()
    {
        { RoleAction.WebAccess, WEB_ACCESS },
        { RoleAction.DocumentationView, DOCUMENTATION_VIEW},
        { RoleAction.DocumentationEdit, DOCUMENTATION_EDIT},
        { RoleAction.CommunityView, COMMUNITY_VIEW},
        { RoleAction.CommunityEdit, COMMUNITY_EDIT},
        { RoleAction.SourceConnectionView, SOURCE_CONNECTION_VIEW},
        { RoleAction.ProfilingViewDistribution, PROFILING_VIEW_DISTRIBUTION},
        { RoleAction.ProfilingViewData, PROFILING_VIEW_DATA},
        { RoleAction.ScriptsView, SCRIPTS_VIEW},
        { RoleAction.SchemaChangesView, SCHEMA_CHANGES_VIEW},
        { RoleAction.AIDescriptionGenerate, AI_DESCRIPTION_GENERATE},
        { RoleAction.Admin, ADMIN},
        { RoleAction.HistoryView, HISTORY_VIEW},
        { RoleAction.Badge, BADGE},
        { RoleAction.ManageExternalQueries, MANAGE_EXTERNAL_QUERIES}
    };
    
    /// <summary>
    /// The discard arm is reached only by values cast from out-of-range numbers, such as
    /// (RoleAction)15.
    /// </summary>
    public static string TypeToString(RoleAction roleAction)
    {
        return roleAction switch
        {
            RoleAction.WebAccess => WEB_ACCESS,
            RoleAction.DocumentationView => DOCUMENTATION_VIEW,
            RoleAction.DocumentationEdit => DOCUMENTATION_EDIT,
            RoleAction.CommunityView => COMMUNITY_VIEW,
            RoleAction.CommunityEdit => COMMUNITY_EDIT,
            RoleAction.SourceConnectionView => SOURCE_CONNECTION_VIEW,
            RoleAction.ProfilingViewDistribution => PROFILING_VIEW_DISTRIBUTION,
            RoleAction.ProfilingViewData => PROFILING_VIEW_DATA,
            RoleAction.ScriptsView => SCRIPTS_VIEW,
            RoleAction.SchemaChangesView => SCHEMA_CHANGES_VIEW,
            RoleAction.AIDescriptionGenerate => AI_DESCRIPTION_GENERATE,
            RoleAction.Admin => ADMIN,
            RoleAction.HistoryView => HISTORY_VIEW,
            RoleAction.Badge => BADGE,
            RoleAction.ManageExternalQueries => MANAGE_EXTERNAL_QUERIES,
            _ => throw new NotSupportedException() 
        };
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "admin" or null falls to the discard arm and
    /// throws.
    /// </summary>
    public static RoleAction StringToType(string roleAction)
    {
        return roleAction switch
        {
            WEB_ACCESS => RoleAction.WebAccess,
            DOCUMENTATION_VIEW => RoleAction.DocumentationView,
            DOCUMENTATION_EDIT => RoleAction.DocumentationEdit,
            COMMUNITY_VIEW => RoleAction.CommunityView,
            COMMUNITY_EDIT => RoleAction.CommunityEdit,
            SOURCE_CONNECTION_VIEW => RoleAction.SourceConnectionView,
            PROFILING_VIEW_DISTRIBUTION => RoleAction.ProfilingViewDistribution,
            PROFILING_VIEW_DATA => RoleAction.ProfilingViewData,
            SCRIPTS_VIEW => RoleAction.ScriptsView,
            SCHEMA_CHANGES_VIEW => RoleAction.SchemaChangesView,
            AI_DESCRIPTION_GENERATE => RoleAction.AIDescriptionGenerate,
            ADMIN => RoleAction.Admin,
            HISTORY_VIEW => RoleAction.HistoryView,
            BADGE => RoleAction.Badge,
            MANAGE_EXTERNAL_QUERIES => RoleAction.ManageExternalQueries,
            _ => throw new NotSupportedException()
        };
    }
    /// <summary>
    /// Keyed by string code rather than by enum, with one entry for each action code.
    /// </summary>
    public static readonly Dictionary<string, string> roleActionDisplayName = new()
    {
        { WEB_ACCESS, "Access Brivitro Portal" },
        { DOCUMENTATION_VIEW, "View Documentation" },
        { SCRIPTS_VIEW, "View Scripts" },
        { PROFILING_VIEW_DISTRIBUTION, "View Data Profiling Stats" },
        { PROFILING_VIEW_DATA, "View Data Profiling Values" },
        { SOURCE_CONNECTION_VIEW, "View Connection Info" },
        { DOCUMENTATION_EDIT, "Edit Documentation" },
        { COMMUNITY_VIEW, "View Community" },
        { COMMUNITY_EDIT, "Edit Community" },
        { SCHEMA_CHANGES_VIEW, "View Schema Changes" },
        { AI_DESCRIPTION_GENERATE, "Generate Descriptions Powered By AI" },
        { ADMIN, "Admin" },
        { HISTORY_VIEW, "View History" },
        { BADGE, "Assign Badges" },
        { MANAGE_EXTERNAL_QUERIES, "Manage External Queries" }
    };
    
    /// <summary>
    /// A known code returns its entry, so SCRIPTS_VIEW gives "View Scripts"; an unknown code throws
    /// NotSupportedException, and a null code makes ContainsKey throw ArgumentNullException first.
    /// </summary>
    public static string StringToDisplayName(string roleAction) =>
        roleActionDisplayName.ContainsKey(roleAction)
            ? roleActionDisplayName[roleAction]
            : throw new NotSupportedException("Role action is not supported.");

    /// <summary>
    /// Unlike the other lookups this never throws: only SOURCE_CONNECTION_VIEW has a tooltip, and
    /// every other string, including an unknown or null one, yields null.
    /// </summary>
    public static string? GetTooltip(string roleAction)
    {
        var tooltip = roleAction switch
        {
            SOURCE_CONNECTION_VIEW => "This action is required in order to enable \"Open in Desktop\" functionality",
            _ => null
        };

        return tooltip;
    }
}
