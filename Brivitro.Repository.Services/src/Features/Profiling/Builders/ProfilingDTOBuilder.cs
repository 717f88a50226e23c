/*
 * Assembles one ProfilingDTO for a column, step by step. The constructor creates an empty result,
 * each Append method fills one part of it, and Build returns that same instance.
 * AppendDistribution and AppendValues return without changes when their permission flag is false,
 * so those parts keep their defaults. Calling an Append method again overwrites its part. Because
 * Build hands out the live object, later Append calls still change a result that was already
 * returned.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Tools;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Profiling.Enums;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.Services.Features.Profiling.Services;
using Brivitro.Repository.Services.Features.Profiling.Tools;
using ProfilingDataTypeEnum = Brivitro.Repository.Services.Features.Profiling.Enums.ProfilingDataType.ProfilingDataTypeEnum;

namespace Brivitro.Repository.Services.Features.Profiling.Builders;

public class ProfilingDTOBuilder
{
    private readonly DistributionBuilder distributionBuilder;
    private readonly ProfilingDTO result;

    public ProfilingDTOBuilder()
    {
        result = new ProfilingDTO();
        distributionBuilder = new DistributionBuilder();
    }

    public ProfilingDTO Build()
    {
        return result;
    }

    public void AppendDistribution(Columns column, bool profilingViewDistributionPermission)
    {
        if(!profilingViewDistributionPermission)
            return;

        // Copies the column's row counts into DistributionValues and lets DistributionBuilder turn
        // them into the distribution.
        result.Rows = distributionBuilder.Build(new DistributionValues
        {
            RowCount = column.RowCount,
            ValuesNullRowCount = column.ValuesNullRowCount,
            ValuesEmptyRowCount = column.ValuesEmptyRowCount,
            ValuesDistinctRowCount = column.ValuesDistinctRowCount,
            ValuesNonDistinctRowCount = column.ValuesNondistinctRowCount
        });
    }

    public void AppendProfile(IEnumerable<ColumnProfile> columnProfile)
    {
        // The Select is lazy: it runs only when ProfileDetails is enumerated, and it enumerates
        // columnProfile again at that point. Each group's rows are compared with the sum over all
        // groups. For example, groups of 30 and 70 rows pass 30 and 100 to
        // PercentageCalculator.Count for the first item.
        result.ProfileDetails = columnProfile.Select(x => new ProfileDetailDTO
        {
            Min = x.ValueMin,
            Max = x.ValueMax,
            LabelTooltip = x.GroupLabel,
            Percentage = PercentageCalculator.Count(x.RowCount, columnProfile.Sum(y => y.RowCount))
        });
    }

    public void AppendValues(Columns column, int columnValuesCount, bool profilingViewDataPermission)
    {
        if(!profilingViewDataPermission)
            return;

        // The type is parsed before the empty check below, so it is parsed even when the stored
        // type string is null or empty.
        ProfilingDataTypeEnum profilingDataType = ProfilingDataType.StringToType(column.ProfilingDataType);
        
        if (!string.IsNullOrEmpty(column.ProfilingDataType))
        {
            IValueDTO columnValues = ValueMapper.Map(column);
            // Values stays null when the mapped value carries no unique-values count.
            result.Values = columnValues.UniqueValues != null ? new ProfilingValueDTO
            {
                ProfilingDataType = profilingDataType,
                Value = columnValues
            } : null;

            // The mode label is set only when values are listed and the type is recognised.
            if (columnValuesCount != 0 && profilingDataType != ProfilingDataTypeEnum.Unknown)
                result.ModeValuesContainerLabel = ColumnValuesLabelProvider.GetLabel(column.ValuesListMode,
                    columnValuesCount, column.ValuesUniqueValues);
        }

        // String-length statistics need both a maximum and a minimum and a String type. Average,
        // deviation and variance are rounded to two decimals.
        if (column.StringLengthMax != null)
        {
            if (column.StringLengthMin.HasValue && profilingDataType == ProfilingDataTypeEnum.String)
                result.StringLength = new StringLengthDTO(column.StringLengthMin,
                    column.StringLengthMax,
                    column.StringLengthAvg.RoundDouble(2),
                    column.StringLengthStddev.RoundDouble(2),
                    column.StringLengthVar.RoundDouble(2));
        }
    }

    public void AppendDisabledDistributionClassificators(IEnumerable<string> disabledClassificators)
    {
        result.DisabledDistributionClassificators = disabledClassificators;
    }

    public void AppendDisabledValuesClassificators(IEnumerable<string> disabledClassificators)
    {
        result.DisabledValuesClassificators = disabledClassificators;
    }
}
