using Brivitro.Model.Data.Search;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Search
{
    /// <summary>
    /// Search has no transaction parameter, so this call cannot join a caller's shared transaction
    /// through this interface.
    /// </summary>
    public interface ISearchCommands
    {
        /// <summary>
        /// Search by keywords, types of objects, custom fields and values
        /// </summary>
        /// <param name="documentations"></param>
        /// <param name="types"></param>
        /// <param name="allCustomFields"></param>
        /// <param name="words"></param>
        /// <param name="customFieldSearchItems"></param>
        /// <returns></returns>
        List<SearchResultItem> Search(List<int> documentations, List<string> types, List<CustomFieldSearchItem> allCustomFields,
            string words, List<CustomFieldSearchItem> customFieldSearchItems);
    }
}
