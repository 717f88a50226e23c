/*
 * Exposes a read-only DomainForMenuObject value named Domain.
 */
namespace Brivitro.Model.Data.Domain
{
    public interface IDomainConvertible
    {
        DomainForMenuObject Domain { get; }
    }
}
