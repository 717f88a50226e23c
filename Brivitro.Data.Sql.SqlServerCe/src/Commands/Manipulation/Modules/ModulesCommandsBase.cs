/*
 * Adapts the shared module manipulation commands to this provider under the command group
 * "Manipulation.Modules". The insert and update overrides forward their arguments to the base
 * class but fix useSuffix to true. The two delete overrides run PreformDeleteModuleObject with the
 * command resolved for their own method, inside a transaction supplied by RunTransactionally. Both
 * then return a result holding 0 and the deleted item's BaseId.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Manipulation.Modules;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Modules;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Configuration;
using Module = Brivitro.Data.Base.Commands.Parameters.Types.Module;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Manipulation.Modules
{
    public class ModulesCommandsBase<ConnectionType> : Data.Sql.Base.Commands.Manipulation.Modules.ModulesCommandsBase<ConnectionType>,
        IModulesCommands
        where ConnectionType : DbConnection, new()
    {
        protected override ValueWithDataArrayResult<int, int> DeleteModuleTable(ObjectIdTypeForModule item,
            DbTransaction transaction = null)
        {
            // The method is captured before the lambda because GetCurrentMethod called inside the
            // lambda would report the lambda's own method, and GetCommand would then look up the
            // wrong command.
            MethodBase method = MethodBase.GetCurrentMethod();
            this.RunTransactionally((internalTransaction) =>
            {
                PreformDeleteModuleObject(item, GetCommand(method, internalTransaction));
            }, transaction);

            // The result is built after the transaction block and does not depend on what the
            // delete did. For example, BaseId 42 yields value 0 with the array [42].
            return new ValueWithDataArrayResult<int, int>(0,
                new[] { item.BaseId }
            );
        }
        /// <summary>
        /// Same steps as DeleteModuleTable; only the captured method differs, so GetCommand
        /// receives DeleteModuleProcedure instead.
        /// </summary>
        protected override ValueWithDataArrayResult<int, int> DeleteModuleProcedure(ObjectIdTypeForModule item,
            DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            this.RunTransactionally((internalTransaction) =>
            {
                PreformDeleteModuleObject(item, GetCommand(method, internalTransaction));
            }, transaction);

            return new ValueWithDataArrayResult<int, int>(0,
                new[] { item.BaseId }
            );
        }

        public ModulesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Modules")
        {
        }

        /// <summary>
        /// Arguments are forwarded in order, and useSuffix is always sent as true regardless of the
        /// caller's value.
        /// </summary>
        public override int? InsertModule(int databaseId, string title, string? description, string? descriptionSearch, string? erdLinkStyle,
            bool erdShowTypes, string? displayDocumentationNameMode,
            bool erdShowNullable,
            DbTransaction transaction = null, bool useSuffix = false)
        {
            return base.InsertModule(databaseId, title, description, descriptionSearch, erdLinkStyle, erdShowTypes,
                displayDocumentationNameMode, erdShowNullable, transaction, useSuffix: true);
        }

        public override void UpdateModule(int moduleId, string title, string? description, string? descriptionSearch,
            string? erdLinkStyle, bool erdShowTypes, string? displayDocumentationNameMode,
            Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields,
            bool erdShowNullable,
            DbTransaction transaction = null, bool useSuffix = false)
        {
            base.UpdateModule(moduleId, title, description, descriptionSearch, erdLinkStyle, erdShowTypes, displayDocumentationNameMode,
                customFields, erdShowNullable, transaction, useSuffix: true);
        }

        /// <summary>
        /// The transaction is passed by name and the caller's useSuffix is replaced with true,
        /// matching InsertModule and UpdateModule.
        /// </summary>
        public override void UpdateModuleWithCustomFields(Module module, DbTransaction transaction = null,
            bool useSuffix = false)
        {
            base.UpdateModuleWithCustomFields(module, transaction: transaction, useSuffix: true);
        }
    }
}
