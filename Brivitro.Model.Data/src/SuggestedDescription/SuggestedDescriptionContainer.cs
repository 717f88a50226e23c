/*
 * Holds one suggested description with its occurrence count and the column and object it came
 * from, plus schema display flags. The static method maps SuggestedDescriptionObject items into
 * these containers one to one.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.Model.Data.SuggestedDescription
{
    public class SuggestedDescriptionContainer
    {
        public string Description { get; set; }
        public int Count { get; set; }
        public string ColumnName { get; set; }
        public string CommonTableName { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public bool? ShowSchema { get; set; }
        public bool? ShowSchemaOverride { get; set; }
        
        /// <summary>
        /// Returns a new list in input order. An empty sequence gives an empty list, and a null
        /// sequence throws when the foreach starts.
        /// </summary>
        public static List<SuggestedDescriptionContainer> ConvertDataTableToSuggestedDescriptionContainer(
            IEnumerable<SuggestedDescriptionObject> data)
        {
            List <SuggestedDescriptionContainer> suggestedDescriptionContainers = new List<SuggestedDescriptionContainer>();
            foreach (var x in data)
            {
                // A null Cnt becomes 0. ObjName fills CommonTableName, while ObjectName is copied
                // separately into ObjectName.
                SuggestedDescriptionContainer suggestedDescriptionContainer = new SuggestedDescriptionContainer()
                {
                    Description = x.Dscr,
                    Count = x.Cnt ?? 0,
                    ColumnName = x.Name,
                    CommonTableName = x.ObjName,
                    ObjectName = x.ObjectName,
                    ObjectSchema = x.ObjectSchema,
                    ShowSchema = x.ShowSchema,
                    ShowSchemaOverride = x.ShowSchemaOverride,
                };
                suggestedDescriptionContainers.Add(suggestedDescriptionContainer);
            }
            return suggestedDescriptionContainers;
        }
    }
}
