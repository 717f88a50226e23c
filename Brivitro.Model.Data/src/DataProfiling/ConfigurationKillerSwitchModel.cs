/*
 * Holds one key and value string pair read from the "key" and "value" columns of a data reader
 * row; both can only be set through Initialize.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ConfigurationKillerSwitchModel : IInitializable
    {
        public string Key { get; private set; }
        public string Value { get; private set; }

        public void Initialize(DbDataReader data)
        {
            this.Key = data.Field<string>("key");
            this.Value = data.Field<string>("value");
        }
    }
}
