/*
 * Specializes the Oracle source type for Oracle EBS. It overrides the display name, type value,
 * enum type, class and documentation target, and replaces the filterable object types. Every other
 * member comes unchanged from OracleSupport.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class OracleEBSSupport : OracleSupport, IDatabaseSupportShared
{
    public override string FriendlyDisplayName => "Oracle EBS";
    public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.OracleEBS;
    public override SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
    public override string TypeValue => "ORACLE_EBS";
    public override string DocumentationLink => "https://brivitro.com/docs/oracle-e-business-suite?utm_source=App&utm_medium=App";

    public override FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        // Returns six types (tables, views, procedures, packages, functions and sequences),
        // replacing the inherited list.
        return
        [
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Procedure,
            FilterObjectTypeEnum.FilterObjectType.Package,
            FilterObjectTypeEnum.FilterObjectType.Function,
            FilterObjectTypeEnum.FilterObjectType.Sequence
        ];
    }
}
