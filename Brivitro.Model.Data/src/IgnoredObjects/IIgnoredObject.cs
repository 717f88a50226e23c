namespace Brivitro.Model.Data.IgnoredObjects
{
    /// <summary>
    /// An object that the import skips.
    /// </summary>
    public interface IIgnoredObject
    {
        int DatabaseId { get; set; }
        string Schema { get; set; }
        string Name { get; set; }
        string ObjectType { get; set; }
        string ExternalId { get; set; }
    }
}
