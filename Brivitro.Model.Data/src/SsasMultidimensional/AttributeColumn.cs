/*
 * Copies an Analysis Services multidimensional dimension attribute into a plain column record,
 * together with calculation script text supplied by the caller.
 */
using Microsoft.AnalysisServices;
using System;

namespace Brivitro.Model.Data.SsasMultidimensional
{
    public class AttributeColumn
    {
        public AttributeColumn(DimensionAttribute attribute, string attributeCalculation)
        {
            // A missing parent database or dimension leaves that name null, but the attribute
            // itself must not be null.
            this.DatabaseName = attribute.ParentDatabase?.Name;
            this.TableName = attribute.Parent?.Name;
            Name = attribute.Name;
            // The attribute type is stored as the enum member's name text.
            Datatype = attribute.Type.ToString();
            Description = attribute.Description;
            Usage = attribute.Usage;
            Script = attributeCalculation;
        }


        public string DatabaseName { get; set; }
        public string TableName { get; set; }
        public string Name { get; set; }
        public string Datatype { get; set; }
        public string Description { get; set; }
        public AttributeUsage Usage { get; set; }
        public string Script { get; set; }

    }
}
