/*
 * Holds the configuration models for dashboard widget visualizations and the service that turns a
 * stored widget type and its JSON configuration into one of them. WidgetConfigurationService first
 * parses the type text through VisualizationType. For a blank configuration it returns the
 * matching model with its defaults; otherwise it deserializes the JSON into that model using
 * camel-case names. Nested classes carry defaults for columns, legends, data bars and progress
 * values, and a property missing from the JSON keeps its initializer value.
 */
using System.Collections.Generic;
using System.Dynamic;
using Brivitro.Application.Features.Widgets.Queries.GetVisualization.Models;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization.Models;

public class ColumnMapping
{
    public string XAxis { get; init; }
    public string Series { get; init; }
    /// <summary>
    /// Starts as an empty list, so YAxis is not null when the JSON leaves it out.
    /// </summary>
    public IList<string> YAxis { get; init; } = new List<string>();
}
public class DataBar
{
    public bool Enabled { get; init; }
    public string Color { get; init; } = "#3664AF";
    public int MaxValue { get; set; }
}
public class Legend
{
    public bool Enabled { get; init; } = true;
    public string Orient { get; init; } = "horizontal";
    public string HorizontalAlign { get; init; } = "left";
    public string VerticalAlign { get; init; } = "bottom";
    public int ItemGap { get; init; } = 10;
}
public class ObjectDetails
{
    public string ObjectId { get; set; }
    public string ObjectType { get; set; }
    public string DefaultType { get; set; }
    public string ObjectName { get; set; }
    public string ObjectSubType { get; set; }
    public string DataSourceClass { get; set; }
    public string IconId { get; set; }
}
public class ProgressValueDetails
{
    public string Color { get; init; }
    public string Column { get; init; }
    public string Label { get; init; }
}
public class RadarIndicator
{
    public string Name { get; init; }
    public int Max { get; init; } = 100;
}
public class TableColumnsDetails
{
    public string Column { get; init; }
    public string Label { get; init; }
    public string Type { get; init; } = "string";
    public int Width { get; init; }
    public string Format { get; init; }
    public string Alignment { get; init; } = "left";
    public int MinWidth { get; init; } = 50;
    public int Position { get; init; } = 9999;
    public bool IsVisible { get; init; } = true;
    public DataBar DataBar { get; init; } = new DataBar();
    public ObjectDetails ObjectDetails { get; init; }
    public UserColumnDetails UserDetails { get; init; }
}
public class UserColumnDetails
{
    public string UserId { get; set; }
    public string DisplayName { get; set; }
    public string Name { get; set; }
    public string Login { get; set; }
    public string Avatar { get; set; }
}
public static class VisualizationType
{
    public enum VisualizationTypeEnum
    {
        Chart,
        Table,
        Counter,
        Progress
    }

    /// <summary>
    /// TypeToString and StringToType map each enum member to and from its upper-case name.
    /// StringToType is case-sensitive, so "chart", null or any other text throws ArgumentException.
    /// </summary>
    public static string TypeToString(VisualizationTypeEnum widgetType)
    {
        return widgetType switch
        {
            VisualizationTypeEnum.Chart => "CHART",
            VisualizationTypeEnum.Table => "TABLE",
            VisualizationTypeEnum.Counter => "COUNTER",
            VisualizationTypeEnum.Progress => "PROGRESS",
            _ => throw new System.ArgumentException("Invalid widget type")
        };
    }

    public static VisualizationTypeEnum StringToType(string widgetType)
    {
        return widgetType switch
        {
            "CHART" => VisualizationTypeEnum.Chart,
            "TABLE" => VisualizationTypeEnum.Table,
            "COUNTER" => VisualizationTypeEnum.Counter,
            "PROGRESS" => VisualizationTypeEnum.Progress,
            _ => throw new System.ArgumentException("Invalid widget type")
        };
    }
}
public class WidgetChartVisualization : IWidgetVisualization
{
    /// <summary>
    /// For charts, Type is a free chart kind that defaults to LINE rather than a VisualizationType
    /// name. Unlike the Table and Progress models, it can be set from JSON.
    /// </summary>
    public string Type { get; init; } = "LINE";
    public Legend Legend { get; init; } = new Legend();
    public bool Stacked { get; init; }
    public bool SwappedAxes { get; init; }
    public string NumberFormat { get; init; }
    public bool ShowLabels { get; init; }
    public string DatetimeFormat { get; init; }
    /// <summary>
    /// An ExpandoObject accepts any set of named values, so series options are not bound to fixed
    /// properties.
    /// </summary>
    public ExpandoObject SeriesOptions { get; init; }
    public ColumnMapping ColumnMapping { get; init; } = new ColumnMapping();
    public List<RadarIndicator> RadarIndicator { get; init; }
}
public class WidgetConfigurationService : IWidgetConfigurationService
{
    /// <summary>
    /// Returns null for an unknown or null type name instead of throwing. A known type with a null,
    /// empty or whitespace configuration yields a new model with all defaults.
    /// </summary>
    public IWidgetVisualization GetConfiguration(string widgetType, string configuration)
    {
        if (!TryConvertToWidgetType(widgetType, out var widgetVisualizationType))
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(configuration))
        {
            return widgetVisualizationType == VisualizationType.VisualizationTypeEnum.Chart ? new WidgetChartVisualization() :
                widgetVisualizationType == VisualizationType.VisualizationTypeEnum.Table ? new WidgetTableVisualization() :
                widgetVisualizationType == VisualizationType.VisualizationTypeEnum.Counter ? new WidgetCounterVisualization() :
                widgetVisualizationType == VisualizationType.VisualizationTypeEnum.Progress ? new WidgetProgressVisualization() :
                throw new System.ArgumentOutOfRangeException(nameof(widgetType));
        }

        // Resolved property names are camel-cased, so ItemsPerPage is matched as itemsPerPage.
        // ProcessDictionaryKeys camel-cases dictionary keys as well, and OverrideSpecifiedNames
        // false keeps names that attributes set explicitly.
        var serializationSettings = new JsonSerializerSettings { ContractResolver = new DefaultContractResolver
        {
            NamingStrategy = new CamelCaseNamingStrategy
            {
                ProcessDictionaryKeys = true,
                OverrideSpecifiedNames = false
            }
        } };
        // Any exception while deserializing becomes BrivitroInvalidValueException. The JSON text
        // null deserializes to null, and that null is returned as is.
        try
        {
            return widgetVisualizationType == VisualizationType.VisualizationTypeEnum.Chart ? JsonConvert.DeserializeObject<WidgetChartVisualization>(configuration, serializationSettings) :
                widgetVisualizationType == VisualizationType.VisualizationTypeEnum.Table ? JsonConvert.DeserializeObject<WidgetTableVisualization>(configuration, serializationSettings) :
                widgetVisualizationType == VisualizationType.VisualizationTypeEnum.Counter ? JsonConvert.DeserializeObject<WidgetCounterVisualization>(configuration, serializationSettings) :
                widgetVisualizationType == VisualizationType.VisualizationTypeEnum.Progress ? JsonConvert.DeserializeObject<WidgetProgressVisualization>(configuration, serializationSettings) :
                throw new System.ArgumentOutOfRangeException(nameof(widgetType));
        }
        catch
        {
            throw new Brivitro.SharedExceptions.BrivitroInvalidValueException("Failed to deserialize widget configuration");
        }
    }

    /// <summary>
    /// Turns the throwing StringToType into a boolean test. On failure, result is the enum default,
    /// Chart, and callers must ignore it.
    /// </summary>
    private bool TryConvertToWidgetType(string widgetType, out VisualizationType.VisualizationTypeEnum result)
    {
        try
        {
            result = VisualizationType.StringToType(widgetType);
            return true;
        }
        catch
        {
            result = default;
            return false;
        }
    }
}
public class WidgetCounterVisualization : IWidgetVisualization
{
    /// <summary>
    /// Counter, unlike Table and Progress, has a settable Type that starts as COUNTER.
    /// </summary>
    public string Type { get; init; } = VisualizationType.TypeToString(VisualizationType.VisualizationTypeEnum.Counter);
    public string Column { get; init; }
    public string Label { get; init; }
    public string Format { get; init; }
    public Brivitro.Application.Features.Widgets.Queries.GetVisualization.Models.CounterChartColumn ChartColumn { get; init; } = new Brivitro.Application.Features.Widgets.Queries.GetVisualization.Models.CounterChartColumn();
}
public class WidgetProgressVisualization : IWidgetVisualization
{
    /// <summary>
    /// Type is computed on every read and has no setter, so a type value in the JSON is not
    /// applied.
    /// </summary>
    public string Type => VisualizationType.TypeToString(VisualizationType.VisualizationTypeEnum.Progress);
    public string ValueFormat { get; init; } = "0,0";
    public string PercentageFormat { get; init; } = "0,0";
    public string LabelPosition { get; init; } = "top";
    public ProgressValueDetails Value1 { get; init; } = new ProgressValueDetails();
    public ProgressValueDetails Value2 { get; init; } = new ProgressValueDetails();
}
public class WidgetTableVisualization : IWidgetVisualization
{
    public string Type => VisualizationType.TypeToString(VisualizationType.VisualizationTypeEnum.Table);
    /// <summary>
    /// ItemsPerPage is 20 when the JSON does not set it.
    /// </summary>
    public IList<TableColumnsDetails> Columns { get; init; } = new List<TableColumnsDetails>();
    public int ItemsPerPage { get; init; } = 20;
}
