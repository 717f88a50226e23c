/*
 * Holds a query result as column definitions plus dynamic rows that are built one cell at a time.
 * For each record, a caller calls AddRow and then AddLastRowProperty for each cell. Columns should
 * be added before cells, because a cell's null handling depends on its column's type.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace Brivitro.Persistence.Features.Widgets.Models;

public class DataSetSourceOutput
{
    private readonly IDataTypeService _dataTypeService;

    public DataSetSourceOutput(IDataTypeService dataTypeService)
    {
        _dataTypeService = dataTypeService;
        Columns = new List<ColumnDefinition>();
        Rows = new List<ExpandoObject>();
    }

    public IList<ColumnDefinition> Columns { get; }

    public IList<ExpandoObject> Rows { get; }

    public DateTime RefreshedAt { get; set; }

    public void AddColumn(string name, string type)
    {
        // Names are compared exactly, and a duplicate or empty name is ignored, so the first type
        // registered for a name stays.
        if (Columns.Any(column => column.Name.Equals(name)) || string.IsNullOrEmpty(name))
        {
            return;
        }

        Columns.Add(new ColumnDefinition(name, _dataTypeService.Normalize(type)));
    }

    public void AddRow()
    {
        Rows.Add(new ExpandoObject());
    }

    public void AddLastRowProperty(string columnName, object value)
    {
        if (string.IsNullOrEmpty(columnName))
        {
            return;
        }

        ExpandoObject lastRow = Rows.LastOrDefault();
        if (lastRow == null)
        {
            return;
        }

        // Without an earlier AddRow the value is dropped, and TryAdd keeps the first value written
        // to a column in a row.
        lastRow.TryAdd(columnName, GetCalculatedValue(columnName, value));
    }

    private object GetCalculatedValue(string columnName, object value)
    {
        // DBNull becomes null for Number columns and the text "null" for any other type, including
        // a column never added, whose type lookup yields null.
        return GetColumnType(columnName) == DataTypeEnum.Number
            ? (value == System.DBNull.Value ? null : value)
            : (value == System.DBNull.Value ? "null" : value);
    }

    private DataTypeEnum? GetColumnType(string columnName)
    {
        return Columns.FirstOrDefault(column => column.Name.Equals(columnName))?.Type;
    }
}
