/*
 * Requires a parameterless SetModified method.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IModifiable
    {
        void SetModified();
    }
}
