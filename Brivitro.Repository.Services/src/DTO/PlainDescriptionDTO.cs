/*
 * Holds a plain description and its short form; only Plain carries XSSProtection, and the debugger
 * shows Plain.
 */
using System.Diagnostics;
using Brivitro.CommonModels.Attributes;

namespace Brivitro.Repository.Services.DTO;

[DebuggerDisplay("{Plain}")]
public class PlainDescriptionDTO
{
    [XSSProtection]
    public string Plain { get; set; }
    public string PlainShort { get; set; }
}
