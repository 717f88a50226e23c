/*
 * Turns a reader's "exist" column into a flag that says whether a configuration exists.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
namespace Brivitro.Model.Data.DataProfiling
{
    public class ConfigurationExistDataObject : IInitializable
    {
        public ConfigurationExistDataObject()
        {
        }

        public bool? IsExist { get; set; }

        public void Initialize(DbDataReader data)
        {
            // A lifted comparison never yields null, so IsExist is true only for 1. A null column
            // or any other number gives false.
            IsExist = data.Field<int?>("exist") == 1;
        }
    }
}
