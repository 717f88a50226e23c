/*
 * Adds a read-only formatted name string on top of the basic data members.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IBasicDataExtended: IBasicData
    {
        string NameFormatted { get; }
    }
}
