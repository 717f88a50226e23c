/*
 * Describes one field passed to sample-data queries: its name and its string and encrypted flags,
 * all set by the constructor and writable afterwards.
 */
namespace Brivitro.DataSources.Base.Models
{
    public class ProfilingField
    {
        public string FieldName { get; set; }
        public bool IsString { get; set; }
        public bool IsEncrypted { get; set; }

        public ProfilingField(string fieldName, bool isString, bool isEncrypted)
        {
            FieldName = fieldName;
            IsString = isString;
            IsEncrypted = isEncrypted;
        }
    }
}
