/*
 * A key/value configuration pair read from a reader row. The private setters mean only Initialize
 * assigns Key and Value.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ConfigurationModel : IInitializable
    {
        #region IInitializable
        public string Key
        {
            get; private set;
        }

        public string Value
        {
            get; private set;
        }

        public void Initialize(DbDataReader data)
        {
            // Both columns are read as strings, so any parsing of Value falls to the caller.
            this.Key = data.Field<string>("key");
            this.Value = data.Field<string>("value");
        }

        #endregion
    }
}
