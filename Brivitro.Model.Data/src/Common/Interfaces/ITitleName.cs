using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object known by its name and its title.
    /// </summary>
    public interface ITitleName : ITitle, IName
    {
    }
}
