/*
 * Adds a read-only Source string to the Name contract.
 */
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.Interfaces
{
    public interface INameSource: IName
    {
        string Source { get; }
    }
}
