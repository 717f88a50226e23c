using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Interfaces
{
    public interface IMenuObjectWithSource : IMenuObject, IIndexedDictionaryObject
    {
        string Source { get; set; }
    }

    // net48 has no default interface members: the default property is an extension property.
    public static class MenuObjectWithSourceExtensions
    {
        extension(IMenuObjectWithSource menuObject)
        {
        /// <summary>
        /// Falls back to Unknown when Source is not recognised, so it is never null.
        /// </summary>
        public UserTypeEnum.UserType SourceEnum => UserTypeEnum.ObjectToType(menuObject.Source) ?? UserTypeEnum.UserType.NotSet;
        }
    }
}
