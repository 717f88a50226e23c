/*
 * The result that ProfilingDTOBuilder fills. The disabled classificator lists start empty, and
 * every other part stays null until a builder step sets it.
 */
using Brivitro.Repository.Services.Features.Profiling.Enums;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class ProfilingDTO
{
    public IEnumerable<string> DisabledValuesClassificators { get; set; } = [];
    public ProfilingValueDTO Values { get; set; }
    public StringLengthDTO StringLength { get; set; }
    public DistributionDTO Rows { get; set; }
    public string ModeValuesContainerLabel { get; set; }
    public IEnumerable<ProfileDetailDTO> ProfileDetails { get; set; }
    public IEnumerable<string> DisabledDistributionClassificators { get; set; } = [];
}

/// <summary>
/// Pairs a profiling data type with its value, typed as object so any IValueDTO kind fits.
/// </summary>
public class ProfilingValueDTO
{
    public ProfilingDataType.ProfilingDataTypeEnum ProfilingDataType { get; set; }
    public object Value { get; set; }
}
