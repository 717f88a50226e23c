/*
 * Maps one stored version row: a stable flag, release and update numbers, and the version number
 * itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Version
    {
        public bool? Stable { get; set; }
        public int? Release { get; set; }
        public int? Update { get; set; }
        /// <summary>
        /// C# forbids a member with the same name as its enclosing class, so the property is
        /// Version1 and the Column attribute maps it to the version column.
        /// </summary>
        [Column("version")] public int Version1 { get; set; }
    }
}
