/*
 * Declares V6_0_1 queries matching those of V5_1, each returning a DataTable of documentation,
 * module, table or procedure descriptions.
 */
using System.Data;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1.Select
{
    public interface IGetCommands
    {
        DataTable GetDocumentationsDescriptions(DbTransaction transaction = null);

        DataTable GetModulesDescriptions(DbTransaction transaction = null);

        DataTable GetTablesDescriptions(DbTransaction transaction = null);

        DataTable GetProceduresDescriptions(DbTransaction transaction = null);
    }
}
