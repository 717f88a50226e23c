/*
 * Holds a description in formatted, plain and short plain forms; the formatted form is
 * HTML-decoded on every assignment.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.DTO;

public class DescriptionDTO : PlainDescriptionDTO
{
    private string formatted;

    public DescriptionDTO(string formatted, string plain, string plainShort)
    {
        Formatted = formatted;
        Plain = plain;
        PlainShort = plainShort;
    }

    [XSSProtection]
    public string Formatted
    {
        get => formatted;
        // The constructor also goes through this setter, so the stored value is always the
        // decoder's output, never the raw argument.
        set
        {
            string decoded = HtmlDescriptionDecoder.DecodeToWebControl(value);
            formatted = decoded;
        }
    }
}
