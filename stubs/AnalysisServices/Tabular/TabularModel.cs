// Stands in for the Tabular Object Model of Microsoft.AnalysisServices.Tabular (not served here):
// the metadata objects and the members that the import reads from a tabular model.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.AnalysisServices.Tabular
{
    public enum DataType
    {
        Automatic = 1, String = 2, Int64 = 6, Double = 8, DateTime = 9, Decimal = 10, Boolean = 11, Binary = 17, Unknown = 19, Variant = 20
    }

    public enum ColumnType
    {
        Data = 1, Calculated = 2, RowNumber = 3, CalculatedTableColumn = 4
    }

    public class Database
    {
        public string Name { get; set; }
        public Model Model { get; set; }
    }

    /// <summary>
    /// A metadata object with a name, within a model.
    /// </summary>
    public abstract class NamedMetadataObject
    {
        public string Name { get; set; }
        public Model Model { get; set; }
    }

    public class Model : NamedMetadataObject
    {
        public Database Database { get; set; }
        public string Description { get; set; }
        public DateTime ModifiedTime { get; set; }
        public Collection<Table> Tables { get; } = new Collection<Table>();
        public Collection<Perspective> Perspectives { get; } = new Collection<Perspective>();
    }

    public class Table : NamedMetadataObject
    {
        public string Description { get; set; }
        /// <summary>
        /// Adding to Columns or Measures leaves the item's Table unset in this stub. In the Tabular
        /// Object Model, adding it sets the table as its parent.
        /// </summary>
        public Collection<Column> Columns { get; } = new Collection<Column>();
        public Collection<Measure> Measures { get; } = new Collection<Measure>();
    }

    public class Column : NamedMetadataObject
    {
        public Table Table { get; set; }
        public DataType DataType { get; set; }
        public string Description { get; set; }
        public bool IsNullable { get; set; } = true;
        public bool IsKey { get; set; }
        public bool IsHidden { get; set; }
        public string DisplayFolder { get; set; }
        public virtual ColumnType Type => ColumnType.Data;
    }

    public class CalculatedColumn : Column
    {
        public string Expression { get; set; }
        public override ColumnType Type => ColumnType.Calculated;
    }

    public class KPI
    {
        public Measure Measure { get; set; }
        public string Description { get; set; }
    }

    public class Measure : NamedMetadataObject
    {
        public Table Table { get; set; }
        public DataType DataType { get; set; }
        public string Description { get; set; }
        public string Expression { get; set; }
        public KPI KPI { get; set; }
    }

    public class Perspective : NamedMetadataObject
    {
        public Collection<PerspectiveTable> PerspectiveTables { get; } = new Collection<PerspectiveTable>();
    }

    public class PerspectiveTable : NamedMetadataObject
    {
        public Table Table { get; set; }
        public Collection<PerspectiveColumn> PerspectiveColumns { get; } = new Collection<PerspectiveColumn>();
        public Collection<PerspectiveMeasure> PerspectiveMeasures { get; } = new Collection<PerspectiveMeasure>();
    }

    public class PerspectiveColumn : NamedMetadataObject
    {
        public PerspectiveTable PerspectiveTable { get; set; }
        public Column Column { get; set; }
    }

    public class PerspectiveMeasure : NamedMetadataObject
    {
        public PerspectiveTable PerspectiveTable { get; set; }
        public Measure Measure { get; set; }
    }
}
