/*
 * Extends the generic collection DTO of lookup values with its own column list.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Lookups.DTO
{
    public class LookupValuesGridDTO : CollectionDTO<LookupValueDTO>
    {
        /// <summary>
        /// The new modifier hides an inherited Columns, so a CollectionDTO-typed reference reads
        /// the base member, not this one.
        /// </summary>
        public new IEnumerable<ColumnDTO> Columns { get; set; } = Array.Empty<ColumnDTO>();
    }
}
