/*
 * Join row that places one column in a unique constraint, with OrdinalPosition giving its place in
 * the key.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UniqueConstraintsColumns
    {
        public int ColumnId { get; set; }
        /// <summary>
        /// OrdinalPosition orders the columns of a composite constraint.
        /// </summary>
        public int OrdinalPosition { get; set; }
        public Columns Column { get; set; }
        public int UniqueConstraintId { get; set; }
        public string Status { get; set; }
        public int UniqueConstraintColumnId { get; set; }
        public UniqueConstraints UniqueConstraint { get; set; }
    }
}
