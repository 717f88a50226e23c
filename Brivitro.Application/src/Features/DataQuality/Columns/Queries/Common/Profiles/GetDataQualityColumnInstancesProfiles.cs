/*
 * AutoMapper profile that turns one flat raw column rule-instance row into a nested
 * DataQualityColumnInstance with instance settings, rule definition, last run, column, parent
 * table and source database sections. String fields holding parameters, restrictions and
 * failed-row column lists are deserialized by the parsers while mapping. The last-run section is
 * built only when a start date exists, and the column section only when the column id is non-zero.
 * Validity for the last run comes from the private helper below.
 */
using AutoMapper;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.DataQuality.Columns.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality._Common.Models;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.Persistence.Features.DataQuality.Common.Enums;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Shared.Enums;
using System;
using System.Linq;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.Common.Profiles
{
    /// <summary>
    /// Profile that only registers the raw-row-to-instance mapping in its constructor.
    /// </summary>
    public class GetDataQualityColumnInstancesProfiles : Profile
    {
        public GetDataQualityColumnInstancesProfiles()
        {
            // When StartDate is set, Status must match a DataQualityStatus name, or Enum.Parse
            // throws. StartDate is tagged as UTC without converting its value. A column with a
            // non-blank title is shown as "Name (Title)", so "cust_id" with "Customer" gives
            // "cust_id (Customer)". For the parent display name, ShowSchemaOverride wins when it
            // is non-null; otherwise a null ShowSchema counts as false, because ?? binds looser
            // than ==.
            CreateMap<DataQualityColumnInstanceRaw, DataQualityColumnInstance>()
                .ForMember(dest => dest.InstanceInfo, opt => opt.MapFrom(src => new DataQualityInstanceInfo()
                {
                    InstanceId = src.RuleInstanceId,
                    Parameters = RuleInstanceParametersParser.Deserialize(src.Parameters),
                    Description = src.Description,
                    Enabled = src.Enabled,
                    Filter = src.Filter,
                    Severity = src.SeverityIndex,
                    SaveFailedRows = src.SaveFailedRows,
                    FailedRowsColumnsIds = FailedRowDataFieldsParser.Deserialize(src.FailedRowsColumnsIds),
                    FailedRowsColumnsAdditional = FailedRowDataFieldsParser.Deserialize(src.FailedRowsColumnsAdditional),
                    OrderByColumns = FailedRowSortFieldsParser.Deserialize(src.OrderByColumns),
                    NullIsError = src.NullIsError,
                    CanEdit = src.CanEdit,
                }))
                .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => new DataQualityDefinition()
                {
                    Id = src.RuleId,
                    Name = src.RuleName,
                    Type = src.RuleType,
                    ObjectType = src.RuleObjectType,
                    DataTypes = src.RuleDataTypes,
                    Library = src.RuleLibrary,
                    Dimension = src.RuleDimension,
                    Description = src.RuleDescription,
                    Restrictions = RuleRestrictionsParser.Deserialize(src.RuleRestrictions),
                    Definition = src.Definition,
                    TestedRowsCountDefinition = src.TestedRowsCountDefinition,
                    IsBuiltIn = src.RuleIsBuiltIn,
                    NullCanBeError = src.NullCanBeError,
                }))
                .ForMember(dest => dest.LastInstanceRun, opt => opt.MapFrom(src => src.StartDate != null ? new LastInstanceRun()
                {
                    Status = Enum.Parse<DataQualityStatus>(src.Status),
                    TestedRows = src.TestedRows,
                    FailedRows = src.FailedRows,
                    Validity = CalculateValidity(src),
                    StartDate = DateTime.SpecifyKind((DateTime)src.StartDate, DateTimeKind.Utc),
                    Errors = src.Errors,
                } : null))
                .ForMember(dest => dest.DataQualityColumnInfo,
                    opt => opt.MapFrom(src => src.ColumnId == 0 // we need this check to differentiate between null and empty, otherwise left join will result in empty object
                        ? null
                        : new DataQualityColumnInfo()
                        {
                            Id = src.ColumnId,
                            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            SubType = src.ColumnItemType,
                            DisplayName = string.IsNullOrWhiteSpace(src.ColumnTitle)
                            ? src.ColumnName
                            : string.Format("{0} ({1})", src.ColumnName, src.ColumnTitle),
                            Status = src.ColumnStatus,
                            Source = src.ColumnSource,
                        }))
                .ForMember(dest => dest.DataQualityParentInfo,
                    opt => opt.MapFrom(src => new DataQualityParentInfo()
                    {
                        Id = src.TableId,
                        Type = src.TableObjectType,
                        SubType = src.TableSubType,
                        DisplayName = DisplayNameTool.CreateDisplayName(src.Schema, src.TableName, src.TableTitle, src.ShowSchemaOverride ?? src.ShowSchema == true),
                        Status = src.TableStatus,
                        Source = src.TableSource,
                    }))
                .ForMember(dest => dest.DataQualitySourceInfo,
                    opt => opt.MapFrom(src => new DataQualitySourceInfo()
                    {
                        Id = src.DatabaseId,
                        Type = src.DatabaseClass,
                        SubType = src.DatabaseType,
                        DisplayName = src.DatabaseTitle,
                    }));
        }

        /// <summary>
        /// Returns the percentage of tested rows that passed, rounded to two decimals. Exactly 100
        /// is kept for zero failures and exactly 0 for all rows failing.
        /// </summary>
        private static double? CalculateValidity(DataQualityColumnInstanceRaw src)
        {
            // A null or zero tested count, or an unknown failed count, gives no validity instead
            // of dividing by zero.
            if (src.TestedRows == null || src.TestedRows == 0 || src.FailedRows == null)
                return null;

            if (src.FailedRows == 0)
                return 100;

            if (src.FailedRows == src.TestedRows)
                return 0;

            // Math.Round uses its default midpoint-to-even rounding here. Capping at 99.99 stops a
            // near-perfect run from rounding up to 100. For example, 100000 tested with 1 failed
            // gives 99.999, which rounds to 100.0 and is then capped to 99.99.
            var validity = Math.Min(Math.Round((double)(src.TestedRows.Value - src.FailedRows.Value) / src.TestedRows.Value * 100, 2), 99.99);

            // A run with a few passing rows can round down to 0, so it is raised to 0.01. For
            // example, 100000 tested with 99999 failed gives 0.001, which rounds to 0 and becomes
            // 0.01.
            return validity == 0 ? 0.01 : validity;
        }
    }
}
