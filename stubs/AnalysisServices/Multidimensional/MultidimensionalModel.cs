// Stands in for the multidimensional Analysis Management Objects of Microsoft.AnalysisServices (AMO; not served here):
// the major objects (cubes, dimensions) and components (measure groups, measures, KPIs, cube dimensions, attributes)
// and the members that the import reads from them.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.AnalysisServices
{
    public enum AttributeUsage
    {
        Regular = 0, Key = 1, Parent = 2
    }

    public enum MeasureGroupType
    {
        Regular = 0, ExchangeRate = 1, Sales = 2, Budget = 3, FinancialReporting = 4, Forecast = 5, Inventory = 6, BalanceSheet = 7
    }

    public enum AttributeType
    {
        Regular = 0, All = 1
    }

    /// <summary>
    /// An object with a name and a description, and the database it belongs to.
    /// </summary>
    public abstract class NamedComponent
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public virtual Database ParentDatabase { get; set; }
    }

    /// <summary>
    /// An object that the server processes on its own (a cube, a dimension).
    /// </summary>
    public abstract class ProcessableMajorObject : NamedComponent
    {
        public DateTime CreatedTimestamp { get; set; }
        public DateTime LastSchemaUpdate { get; set; }
    }

    public class Database : NamedComponent
    {
        public override Database ParentDatabase { get => this; set { } }
        public Collection<Cube> Cubes { get; } = new Collection<Cube>();
        public Collection<Dimension> Dimensions { get; } = new Collection<Dimension>();
    }

    public class Cube : ProcessableMajorObject
    {
        public Database Parent { get; set; }
        public override Database ParentDatabase { get => Parent; set { } }
        public Collection<MeasureGroup> MeasureGroups { get; } = new Collection<MeasureGroup>();
        public Collection<CubeDimension> Dimensions { get; } = new Collection<CubeDimension>();
        public Collection<Kpi> Kpis { get; } = new Collection<Kpi>();
    }

    public class Dimension : ProcessableMajorObject
    {
        public Database Parent { get; set; }
        public override Database ParentDatabase { get => Parent; set { } }
        public Collection<DimensionAttribute> Attributes { get; } = new Collection<DimensionAttribute>();
    }

    public class MeasureGroup : NamedComponent
    {
        public Cube Parent { get; set; }
        public override Database ParentDatabase { get => Parent?.Parent; set { } }
        public MeasureGroupType Type { get; set; }
        public Collection<Measure> Measures { get; } = new Collection<Measure>();
    }

    public class Measure : NamedComponent
    {
        public MeasureGroup Parent { get; set; }
        public Cube ParentCube => Parent?.Parent;
        public override Database ParentDatabase { get => ParentCube?.Parent; set { } }
        public Type DataType { get; set; }
        public string MeasureExpression { get; set; }
    }

    public class Kpi : NamedComponent
    {
        public Cube Parent { get; set; }
        public override Database ParentDatabase { get => Parent?.Parent; set { } }
        public string Value { get; set; }
    }

    public class CubeDimension : NamedComponent
    {
        public Cube Parent { get; set; }
        public override Database ParentDatabase { get => Parent?.Parent; set { } }
    }

    public class DimensionAttribute : NamedComponent
    {
        public Dimension Parent { get; set; }
        public override Database ParentDatabase { get => Parent?.Parent; set { } }
        public AttributeType Type { get; set; }
        public AttributeUsage Usage { get; set; }
    }
}
