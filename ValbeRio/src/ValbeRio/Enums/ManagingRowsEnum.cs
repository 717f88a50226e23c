/*
 * Holds the row-state enumeration and converts any value Convert.ToInt32 accepts into it,
 * returning null for integers outside the range -2 to 2.
 */
using System;

namespace ValbeRio.Enums
{
    public class ManagingRowsEnum
    {
        public enum ManagingRows
    {
        ForAdding = -2,
        Added = -1,
        Unchanged = 0,      // default value
        Updated = 1,
        Deleted = 2
    }
    /// <summary>
    /// A null argument converts to 0 and yields Unchanged, non-numeric strings throw, and
    /// fractional values round first, so 1.6 becomes 2 and yields Deleted.
    /// </summary>
    public static ManagingRows? IntToType(object managingRowsObj) 
    {
        switch (Convert.ToInt32(managingRowsObj))
        {
            case -2: return ManagingRows.ForAdding;
            case -1: return ManagingRows.Added;
            case 0: return ManagingRows.Unchanged;
            case 1: return ManagingRows.Updated;
            case 2: return ManagingRows.Deleted;
            default: return null;
        }
    }
    }
}
