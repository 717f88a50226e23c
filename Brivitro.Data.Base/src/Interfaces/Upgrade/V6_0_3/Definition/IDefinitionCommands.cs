/*
 * Declares V6_0_3 schema steps that add FK type, PK type and DBMS version columns, each with an
 * optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V6_0_3.Definition
{
    public interface IDefinitionCommands
    {
        void AddFkTypeColumn(DbTransaction transaction = null);

        void AddPkTypeColumn(DbTransaction transaction = null);

        void AddDbmsVersionColumn(DbTransaction transaction = null);
    }
}
