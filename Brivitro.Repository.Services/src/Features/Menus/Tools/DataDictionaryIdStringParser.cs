/*
 * Gives the base parser its identifiers: the folder identifiers of object types the data
 * dictionary tree supports, plus the database folder identifier. Union removes duplicates, and
 * setting them in the constructor means Parse always has them.
 */
using System.Linq;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.Interfaces;

namespace Brivitro.Repository.Services.Features.Menus.Tools
{
    public class DataDictionaryIdStringParser : BaseIdStringParser, IIdStringParser
    {
        public DataDictionaryIdStringParser()
        {
            objectIdentifiers = ObjectTypeHandler.GetDynamicTreeSupportObjectTypesByDatabaseClass(MenuTreeType.DataDictionary)
                .Select(x => x.FolderIdentifier)
                .Union(new[] {StringIDPrefixes.DatabaseFolderIdentifier})
                .ToList();
        }
    }
}
