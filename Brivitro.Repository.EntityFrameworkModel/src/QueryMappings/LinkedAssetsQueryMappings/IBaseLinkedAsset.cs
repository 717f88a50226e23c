namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    /// <summary>
    /// A link row of an asset to a domain or area, as the linked-assets list reads it: which asset,
    /// whether the link belongs to the container being viewed (editable there), and its important flags.
    /// </summary>
    public interface IBaseLinkedAsset
    {
        int ObjectId { get; }
        string ObjectType { get; }
        bool IsContextContainer { get; }
        bool? IsImportant { get; }
        bool? IsChildImportant { get; }
    }
}
