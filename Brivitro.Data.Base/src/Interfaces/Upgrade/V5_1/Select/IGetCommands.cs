/*
 * Declares V5_1 queries, each returning a DataTable of descriptions for documentations, modules,
 * tables or procedures, with an optional transaction.
 */
using System.Data;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Select
{
    public interface IGetCommands
    {
        DataTable GetDocumentationsDescriptions(DbTransaction transaction = null);

        DataTable GetModulesDescriptions(DbTransaction transaction = null);

        DataTable GetTablesDescriptions(DbTransaction transaction = null);

        DataTable GetProceduresDescriptions(DbTransaction transaction = null);
    }
}
