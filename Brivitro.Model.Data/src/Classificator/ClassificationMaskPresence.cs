/*
 * Pairs a mask name with a classificator id, both read from the reader's current row.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificationMaskPresence : IInitializable
    {
        public string MaskName { get; set; }
        public int ClassificatorId { get; set; }

        public ClassificationMaskPresence() { }
        public ClassificationMaskPresence(DbDataReader data)
        {
            Initialize(data);
        }
        /// <summary>
        /// Virtual so a subclass can read more columns after calling it; it sets only these two
        /// properties.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            ClassificatorId = data.Field<int>("classificator_id");
            MaskName = data.Field<string>("mask_name");
        }
    }
}
