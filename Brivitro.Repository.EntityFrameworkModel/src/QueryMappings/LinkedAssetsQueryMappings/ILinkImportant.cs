using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    /// <summary>
    /// A domain or area link that carries the "important" flag (AreaLinks, DomainLinks).
    /// </summary>
    public interface ILinkImportant : ILink
    {
        bool IsImportant { get; }
    }
}
