/*
 * Updates the three custom field ids of one classificator record: the base class builds the
 * command, this class binds the ids and the current user name, then runs it without reading any
 * rows.
 */
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Manipulation.Classificator;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.PersonalSettings
{
    public class ClassificatorCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IClassificatorCommands
        where ConnectionType : DbConnection, new()
    {
        public ClassificatorCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Manipulation.Classificator")
        { }


        public void UpdateClassificator(int classificationId, int? field1Id, int? field2Id, int? field3Id,DbTransaction transaction = null)
        {
            // GetCommand receives this method's own reflection info, so renaming the method
            // changes what it gets; modified_by comes from LoginStrategy at call time rather than
            // from the caller.
            GetCommand(MethodBase.GetCurrentMethod(), transaction, false)
                .AddParameter("classificator_id", classificationId)
                .AddParameter("custom_field_1_id", field1Id)
                .AddParameter("custom_field_2_id", field2Id)
                .AddParameter("custom_field_3_id", field3Id)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

    }
}
