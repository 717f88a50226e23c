/*
 * Carries the outcome of a widget data query: the column definitions, each row as an
 * ExpandoObject, the dataset parameters, and the time the data was refreshed.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Text.Json.Serialization;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Persistence.Features.Widgets.Models;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization;

public record WidgetDataResponse(IEnumerable<ColumnDefinition> Columns, IEnumerable<ExpandoObject> Rows, IEnumerable<DatasetParameter> Parameters, System.DateTime RefreshedAt);
