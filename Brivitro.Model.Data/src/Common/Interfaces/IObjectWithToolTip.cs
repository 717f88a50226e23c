/*
 * Requires a method that returns the object's tooltip as a string.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IObjectWithToolTip
    {
        public string GetToolTip();
    }
}
