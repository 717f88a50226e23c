/*
 * Describes one lookup value: id, name, title, description, per-column counts, an overall count
 * and custom fields.
 */
using System.Collections;
using System.Collections.Generic;
using Brivitro.Application.Features.CustomFields.Models;

namespace Brivitro.Repository.Services.Features.Lookups.DTO;

public class LookupValueDTO
{
    public int ValueId { get; set; }
    public string ValueName { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public IEnumerable<LookupValueColumn> Columns { get; set; }
    public LookupValueCountDTO ValueCount { get; set; }

    /// <summary>
    /// Starts as an empty list, so the property is not null unless it is reassigned.
    /// </summary>
    public IList<CustomFieldDTO> CustomFields { get; set; } = new List<CustomFieldDTO>();
}
