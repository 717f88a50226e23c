namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// Marks an object that can be moved (dragged) to another place in the navigation.
    /// </summary>
    public interface IMoveable
    {
    }
}
