namespace Brivitro.Persistence.Features.Widgets.Models;
/// <summary>
/// Export settings for a dashboard PDF.
/// </summary>
public class PdfSettings
{
    /// <summary>
    ///  Default value is null. In this case, the whole Dashboard.
    /// </summary>
    public string? PdfGridHtmlElementId { get; set; }
}
