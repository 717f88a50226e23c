/*
 * Holds a plain-text description and derives PlainShort from it on each read by cutting it to at
 * most 50 characters with DescriptionTool.
 */
using System.Diagnostics;
using Brivitro.CommonModels.Attributes;
using Brivitro.Public.Models.Public.v1.Common.Tools;

namespace Brivitro.Public.Models.Public.v1.Common;

[DebuggerDisplay("{Plain}")]
public class DescriptionPlainResponse
{
    [XSSProtection]
    public string? Plain { get; set; }

    public string? PlainShort
    {
        // Nothing is stored here, so a change to Plain is reflected at once, and a null Plain
        // yields null.
        get => DescriptionTool.GetShortDescriptionPlain(Plain);
    }
}
