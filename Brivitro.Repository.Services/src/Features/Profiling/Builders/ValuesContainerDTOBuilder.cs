/*
 * Builds a ValuesContainerDTO for a column's listed values. AppendValuesContainer replaces the
 * empty default result only when the profiling data type is recognised. It fills the rows from
 * ValuesDTOBuilder and adds the list mode, label and type. An unknown type leaves the empty
 * container, which Build then returns.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Tools;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Profiling.Enums;

namespace Brivitro.Repository.Services.Features.Profiling.Builders;

public class ValuesContainerDTOBuilder
{
    private readonly ValuesDTOBuilder valuesDTOBuilder;
    private ValuesContainerDTO result;

    public ValuesContainerDTOBuilder()
    {
        result = new ValuesContainerDTO();
        valuesDTOBuilder = new ValuesDTOBuilder();
    }
    
    public ValuesContainerDTO Build()
    {
        return result;
    }

    public void AppendValuesContainer(Columns column, IEnumerable<ColumnValues> columnValues)
    {
        var profilingDataType = ProfilingDataType.StringToType(column.ProfilingDataType);
        if (profilingDataType != ProfilingDataType.ProfilingDataTypeEnum.Unknown)
            result = new ValuesContainerDTO
            {
                Values = valuesDTOBuilder.BuildValues(column, columnValues),
                Mode = column.ValuesListMode,
                Label = ColumnValuesLabelProvider.GetLabel(column.ValuesListMode, columnValues.Count(), column.ValuesUniqueValues),
                ProfilingDataType = profilingDataType
            };
    }
}
