using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Interfaces
{
    public interface IMenuObjectWithSource : IMenuObject, IIndexedDictionaryObject
    {
        string Source { get; set; }
        /// <summary>
        /// Falls back to Unknown when Source is not recognised, so it is never null.
        /// </summary>
        UserTypeEnum.UserType SourceEnum => UserTypeEnum.ObjectToType(Source) ?? UserTypeEnum.UserType.Unknown;
    }
}
