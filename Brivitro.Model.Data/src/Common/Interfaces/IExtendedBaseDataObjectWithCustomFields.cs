namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// A repository object with custom fields that also carries its definition and description.
    /// </summary>
    public interface IExtendedBaseDataObjectWithCustomFields : IBaseDataObjectWithCustomFields
    {
        string Definition { get; set; }
        string Description { get; set; }
    }
}
