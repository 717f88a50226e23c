/*
 * Requires initializing an object from a DbDataReader, in a namespace separate from the DataRow
 * variant.
 */
using System.Data.Common;

namespace Brivitro.Model.Data.Interfaces.Initialization.DbDataReader
{
    public interface IInitializable
    {
        void Initialize(System.Data.Common.DbDataReader dataRow);
    }
}
