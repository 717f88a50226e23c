/*
 * Declares lookups that turn an object-type or an object-class string into a ValueNameDTO.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Services
{
    public interface IDataDictionaryTypeService
    {
        ValueNameDTO GetDatabaseType(string objectType);
        ValueNameDTO GetFolderType(string objectClass);
    }
}
