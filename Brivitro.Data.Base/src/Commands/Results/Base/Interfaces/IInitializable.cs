/*
 * Contracts for filling an object from a data row and for flagging it as changed; IModifiableBasic
 * adds that flag to IBasicData.
 */
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.Base.Interfaces
{
    public interface IInitializable
    {
        void Initialize(System.Data.DataRow dataRow);
    }

    public interface IModifiable
    {
        void SetModified();
    }

    public interface IModifiableBasic: IBasicData
    {
        void SetModified();
    }

}
