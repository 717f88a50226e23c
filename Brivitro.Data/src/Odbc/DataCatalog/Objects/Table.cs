/*
 * A table row from the ODBC catalog that classifies itself as system, temporary or user from its
 * type text and schema.
 */
using System;
using System.Linq;

namespace Brivitro.Data.Odbc.DataCatalog.Objects
{
    public class Table : Object
    {
        public string Type { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The checks ignore case and match substrings, so a type such as SYSTEM TABLE counts as
        /// system. Type must not be null, or these properties throw.
        /// </summary>
        public bool IsSystem
        {
            get
            {
                return Type.ToUpper().Contains("SYSTEM") ||
                       (Schema != null && Schema.ToUpper().Equals("INFORMATION_SCHEMA"));
            }
        }
        public bool IsTemporary
        {
            get
            {
                return Type.ToUpper().Contains("TEMPORARY");
            }
        }
        /// <summary>
        /// A user table is one that is neither system nor temporary.
        /// </summary>
        public bool IsUser
        {
            get
            {
                return !IsSystem && !IsTemporary;
            }
        }
    }
}
