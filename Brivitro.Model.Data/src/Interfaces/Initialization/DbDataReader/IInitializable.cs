/*
 * Contract for objects that fill themselves from a DbDataReader.
 */
using System.Data.Common;

namespace Brivitro.Model.Data.Interfaces.Initialization.DbDataReader
{
    public interface IInitializable
    {
        void Initialize(System.Data.Common.DbDataReader data);
    }
}
