/*
 * Describes one column of a DynamoDB table for the schema model, with a settable name, path,
 * position, data type, subtype and nullability, while schema, description and title are fixed
 * empty strings and the mixed-data and XML flags are fixed false.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.DynamoDB
{
    public class DynamoDBColumn
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string Schema => string.Empty;
        public string DatabaseName { get; set; }
        public string TableName { get; set; }
        public int Position { get; set; }
        public bool IsMixedData => false;
        public bool IsXml => false;
        public string DataType { get; set; }
        public SharedObjectSubtypeEnum.ObjectSubtype Type { get; set; }
        public bool Required { get; set; }
        public string ValueRange { get; set; }
        public string Description =>  string.Empty;
        public string Title => string.Empty;
        public bool Nullable { get; set; }
        /// <summary>
        /// Nesting depth starts at 1 unless a caller sets it.
        /// </summary>
        public int Level { get; set; } = 1;
    }
}
