/*
 * One column read from the ODBC catalog, linked to the object that owns it. Size and position are
 * nullable because the reader parses them from text that may be missing or not numeric.
 */
using System;

namespace Brivitro.Data.Odbc.DataCatalog.Objects
{
    public class Column
    {
        public Object Object { get; set; }

        public string Name { get; set; }
        public string Type { get; set; }
        public int? TypeSize { get; set; }
        public bool IsNullable { get; set; }
        public string DefaultValue { get; set; }
        public int? OridinalPosition { get; set; }
        public string Description { get; set; }
    }
}
