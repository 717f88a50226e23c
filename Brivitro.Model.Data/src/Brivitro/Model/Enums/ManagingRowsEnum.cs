namespace Brivitro.Model.Enums
{
    /// <summary>
    /// The editing state of a row in a synchronization list: untouched, newly added, or changed.
    /// </summary>
    public static class ManagingRowsEnum
    {
        public enum ManagingRows
        {
            None,
            Added,
            Updated
        }
    }
}
