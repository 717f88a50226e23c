/*
 * Maps the permission object kinds to the upper-case codes stored in permission rows, and back
 * again. The two switch methods are exact inverses, so a code written by TypeToString reads back
 * to the same enum value through StringToType.
 */
namespace Brivitro.Repository.Services.Features.Permissions.Enums
{
    /// <summary>
    /// The object types a permission row may name (permissions.object_type).
    /// </summary>
    public static class PermissionObjectType
    {
        /// <summary>
        /// A new member needs a matching case in both methods below. Without one, it throws
        /// ArgumentException in both directions.
        /// </summary>
        public enum PermissionObject
        {
            RepositoryObject,
            Database,
            Reporting,
            Glossary,
            Domain,
            Area,
            PortalDashboardDataset,
            PortalDashboard
        }

        public static string TypeToString(PermissionObject type)
        {
            switch (type)
            {
                case PermissionObject.RepositoryObject: return "REPOSITORY";
                case PermissionObject.Database: return "DATABASE";
                case PermissionObject.Reporting: return "REPORTING";
                case PermissionObject.Glossary: return "GLOSSARY";
                case PermissionObject.Domain: return "DOMAIN";
                case PermissionObject.Area: return "AREA";
                case PermissionObject.PortalDashboardDataset: return "PORTAL_DASHBOARD_DATASET";
                case PermissionObject.PortalDashboard: return "PORTAL_DASHBOARD";
                // Reached only by values outside the declared members, such as an integer cast to
                // the enum.
                default: throw new ArgumentException($"Provided type ({type}) is not supported.");
            }
        }

        public static PermissionObject StringToType(string type)
        {
            // Matching is exact and case-sensitive. "database", an empty string or null falls
            // through to default and throws.
            switch (type)
            {
                case "REPOSITORY": return PermissionObject.RepositoryObject;
                case "DATABASE": return PermissionObject.Database;
                case "REPORTING": return PermissionObject.Reporting;
                case "GLOSSARY": return PermissionObject.Glossary;
                case "DOMAIN": return PermissionObject.Domain;
                case "AREA": return PermissionObject.Area;
                case "PORTAL_DASHBOARD_DATASET": return PermissionObject.PortalDashboardDataset;
                case "PORTAL_DASHBOARD": return PermissionObject.PortalDashboard;
                default: throw new ArgumentException($"Provided type ({type}) is not supported.");
            }
        }
    }
}
