/*
 * One profile bucket. Min and Max are rounded to two decimals whenever they are set, and the
 * display label is derived from those rounded values.
 */
using Brivitro.Repository.Services.Features.Profiling.Tools;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class ProfileDetailDTO
{
    public double? Min
    {
        get => min;
        set => min = value.RoundDouble(2);
    }

    public double? Max
    {
        get => max;
        set => max = value.RoundDouble(2);
    }

    /// <summary>
    /// Shows a single number when Min equals Max, otherwise "Min-Max". Commas become dots, so a
    /// comma-decimal culture still yields "1.5-2.25". When both are null, the label is empty.
    /// </summary>
    public string Label => Min == Max ? $"{Min}".Replace(',', '.') : $"{Min}-{Max}".Replace(',', '.');
    public string LabelTooltip { get; set; }
    public decimal? Percentage { get; set; }

    private double? min;
    private double? max;
}
