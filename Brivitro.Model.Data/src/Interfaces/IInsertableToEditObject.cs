/*
 * Exposes two string-to-string field maps: one for inserts, one for updates.
 */
using System.Collections.Generic;

namespace Brivitro.Model.Data.Interfaces
{
    public interface IInsertableToEditObject
    {
        Dictionary<string, string> GetFieldsToInsert();
        Dictionary<string, string> GetFieldsToUpdate();
    }
}
