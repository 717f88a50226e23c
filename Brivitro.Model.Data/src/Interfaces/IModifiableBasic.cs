/*
 * Adds SetModified to the basic data members.
 */
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.Interfaces
{
    public interface IModifiableBasic: IBasicData, INameSource, IName, ITitle
    {
        void SetModified();
    }
}
