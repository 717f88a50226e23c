/*
 * Names SQL Server engine edition numbers. The values are explicit and skip 7 and 10.
 */
namespace Brivitro.Shared.Enums;

public enum SqlServerEngineEditionEnum
{
    PersonalOrDesktop = 1,
    Standard = 2,
    Enterprise = 3,
    Express = 4,
    SqlDatabase = 5,
    SynapseDedicated = 6,
    AzureSqlManaged = 8,
    AzureSqlEdge = 9,
    SynapseServerless = 11
}
