/*
 * Adds a sort position for each reading direction and a code to a relationship type. These three
 * columns are read after the base columns.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Glossary
{
    public class TermRelationshipTypeObjectExtended : TermRelationshipTypeObject
    {
        public int Sort { get; set; }
        public int SortReverse { get; set; }
        public string Code { get; set; }

        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);
            this.Sort = dataRow.Field<int>("sort");
            this.SortReverse = dataRow.Field<int>("sort_reverse");
            this.Code = dataRow.Field<string>("code");
        }
    }
}
