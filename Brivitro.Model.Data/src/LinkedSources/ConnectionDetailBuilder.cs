/*
 * Turns chosen columns of a data reader's current record into property/value rows. Each Add call
 * reads one column and keeps it only when its text is non-empty, and Build hands back the
 * collected list.
 */
using System.Collections.Generic;
using System.Data;

namespace Brivitro.Model.Data.LinkedSources;

public class ConnectionDetailBuilder
{
    private readonly IDataReader reader;
    private readonly List<IConnectionDetailRow> rows;
    public ConnectionDetailBuilder(IDataReader reader)
    {
        this.reader = reader;
        rows = new List<IConnectionDetailRow>();
    }

    public ConnectionDetailBuilder Add(string propertyName, string columnName)
    {
        // DBNull converts to an empty string, so null database values are skipped just like empty
        // text.
        var value = reader[columnName]?.ToString();

        if (!string.IsNullOrEmpty(value))
            rows.Add(new ConnectionDetailRowBase() { Property = propertyName, Value = value });

        return this;
    }
    public IList<IConnectionDetailRow> Build()
    {
        return rows;
    }
}
