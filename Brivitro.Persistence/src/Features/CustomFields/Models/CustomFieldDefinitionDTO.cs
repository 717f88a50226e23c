/*
 * Holds one custom field definition for output, with its type as a value-name pair and its
 * definition split into a sequence of strings.
 */
using System.Collections.Generic;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Persistence.Features.CustomFields.Models;

public class CustomFieldDefinitionDTO
{
    public int Id { get; set; }
    public string Title { get; set; }
    public ValueNameDTO Type { get; set; }
    public int OrdinalPosition { get; set; }
    public string Code { get; set; }
    public string Descripton { get; set; }
    /// <summary>
    /// A sequence here, whereas the response model keeps Definition as one string.
    /// </summary>
    public IEnumerable<string> Definition { get; set; }
    public string FieldName { get; set; }
    public bool Pinned { get; set; }
    public string Format { get; set; }
}
