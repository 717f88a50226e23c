/*
 * A column's values rows, together with their listing mode, label and profiling data type.
 */
using Brivitro.Repository.Services.Features.Profiling.Enums;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class ValuesContainerDTO
{
    public IEnumerable<ValueDTO> Values { get; set; }
    public string Mode { get; set; }
    public string Label {get; set;}
    public ProfilingDataType.ProfilingDataTypeEnum ProfilingDataType { get; set; }
}
