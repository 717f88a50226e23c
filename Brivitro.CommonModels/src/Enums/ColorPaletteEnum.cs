namespace Brivitro.CommonModels.Enums;

/// <summary>
/// The colours a badge can take; stored as the lower-case name ("green"), as workflow status colours are.
/// </summary>
public static class ColorPaletteEnum
{
    public enum ColorPalette
    {
        Gray,
        Blue,
        Green,
        Red,
        Yellow,
        Purple,
        Orange,
        Cyan,
        Lime,
    }

    public static string TypeToString(ColorPalette color) => color.ToString().ToLowerInvariant();

    /// <summary>
    /// Case is ignored; an empty or unknown value gives Gray, so a badge stored with an old colour still shows.
    /// </summary>
    public static ColorPalette StringToType(string color)
        => Enum.TryParse(color?.Trim(), ignoreCase: true, out ColorPalette result) && Enum.IsDefined(result)
            ? result
            : ColorPalette.Gray;
}
