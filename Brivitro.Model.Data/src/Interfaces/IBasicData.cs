/*
 * Joins the source, name and title contracts with an id that may be null.
 */
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.Interfaces
{
    public interface IBasicData: INameSource, IName, ITitle
    {
        int? Id { get; }
    }
}
