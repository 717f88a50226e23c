/*
 * Describes one named mask pattern read from a data row. It holds the mask text, the data types it
 * covers, and three flags read from is_column, is_title and is_description.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificationMaskPattern : IClassificationMaskPattern, IInitializable
    {
        public int Id { get; set; }
        public string MaskName { get; set; }
        public string Mask { get; set; }
        public string DataTypes { get; set; }
        public bool IsColumn { get; set; }
        public bool IsTitle { get; set; }
        public bool IsDescription { get; set; }

        public ClassificationMaskPattern() { }
        public ClassificationMaskPattern(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// ClassificationMaskPatternExtended overrides this, calls it first and then reads its
        /// extra columns. The row id comes from column classificator_mask_id.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("classificator_mask_id");
            MaskName = data.Field<string>("mask_name");
            Mask = data.Field<string>("mask");
            DataTypes = data.Field<string>("data_types");
            IsColumn = data.Field<bool>("is_column");
            IsDescription = data.Field<bool>("is_description");
            IsTitle = data.Field<bool>("is_title");
        }
    }
}
