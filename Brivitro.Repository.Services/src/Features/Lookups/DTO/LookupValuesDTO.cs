/*
 * Wraps lookup values with a total count and the column and custom field definitions that go with
 * them.
 */
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using System.Collections.Generic;
using Brivitro.Persistence.Features.CustomFields.Models;
using System;

namespace Brivitro.Repository.Services.Features.Lookups.DTO;

public class LookupValuesDTO
{
    public IEnumerable<LookupValueDTO> Values { get; set; }
    public int TotalCount { get; set; }
    /// <summary>
    /// Columns and CustomFields default to empty arrays, but Values has no default and stays null
    /// until set.
    /// </summary>
    public IEnumerable<ColumnDTO> Columns { get; set; } = Array.Empty<ColumnDTO>();
    public IEnumerable<CustomFieldDefinitionDTO> CustomFields { get; set; } = Array.Empty<CustomFieldDefinitionDTO>();
}
