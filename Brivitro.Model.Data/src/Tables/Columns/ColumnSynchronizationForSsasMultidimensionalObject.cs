/*
 * Builds a column synchronization record from SSAS multidimensional metadata. Measure groups,
 * measures, KPIs, cube dimensions and dimension attributes arrive through the NamedComponent
 * constructor, while attribute columns, calculated measures and System.Data tables and columns
 * each have their own constructor. Every constructor stores its side inputs and then calls the
 * Initialize overload for its source. That overload fills names, data type, description, subtype
 * and dotted external ids, and ends by calling the parameterless Initialize. External ids come
 * from BuildExternalId, which drops null or empty name parts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValbeRio.Data.SsasMultidimensional.Model;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.SsasMultidimensional;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices;

namespace Brivitro.Model.Data.Tables.Columns;

public class ColumnSynchronizationForSsasMultidimensionalObject : ColumnSynchronizationObject
{
    public AttributeColumn AttributeColumn { get; set; }
    /// <summary>
    /// The non-NamedComponent constructors store these two in place of ObjectsToLoadCustomFields
    /// and FieldsToLoadCodes, and nothing in this class reads them back.
    /// </summary>
    public IEnumerable<int> Enumerable { get; set; }
    public Dictionary<int, string> Dictionary { get; set; }

    public ColumnSynchronizationForSsasMultidimensionalObject(NamedComponent column,
        IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, Dictionary<int, string> fieldsToLoadCodes)
    {
        ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        FieldsToLoadCodes = fieldsToLoadCodes;
        // Pattern matching takes the first case that fits. A component of any other type matches
        // no case, so no fields are set and the parameterless Initialize is never reached.
        switch (column)
        {
            case MeasureGroup measureGroup:
                Initialize(measureGroup);
                break;
            case Measure measure:
                Initialize(measure);
                break;
            case Kpi kpi:
                Initialize(kpi);
                break;
            case CubeDimension cubeDimension:
                Initialize(cubeDimension);
                break;
            case DimensionAttribute dimensionAttribute:
                Initialize(dimensionAttribute);
                break;
        }
    }

    public ColumnSynchronizationForSsasMultidimensionalObject(AttributeColumn attributeColumn,
        IEnumerable<int> enumerable, Dictionary<int, string> dictionary)
    {
        AttributeColumn = attributeColumn;
        Enumerable = enumerable;
        Dictionary = dictionary;
        Initialize(attributeColumn);
    }

    public ColumnSynchronizationForSsasMultidimensionalObject(string databaseName, DataTable dataTable,
        IEnumerable<int> enumerable, Dictionary<int, string> dictionary)
    {
        Enumerable = enumerable;
        Dictionary = dictionary;
        // DatabaseName is assigned before Initialize because the DataTable and DataColumn
        // overloads never set it themselves.
        DatabaseName = databaseName;
        Initialize(dataTable);
    }

    public ColumnSynchronizationForSsasMultidimensionalObject(string databaseName, DataColumn dataColumn,
        IEnumerable<int> enumerable, Dictionary<int, string> dictionary)
    {
        Enumerable = enumerable;
        Dictionary = dictionary;
        DatabaseName = databaseName;
        Initialize(dataColumn);
    }

    public ColumnSynchronizationForSsasMultidimensionalObject(string databaseName, CalculatedMeasure dataColumn,
        IEnumerable<int> enumerable, Dictionary<int, string> dictionary)
    {
        Enumerable = enumerable;
        Dictionary = dictionary;
        // The CalculatedMeasure overload overwrites DatabaseName with measure.DatabaseName, so
        // this argument is replaced even when that value is null.
        DatabaseName = databaseName;
        Initialize(dataColumn);
    }

    private void Initialize(MeasureGroup measureGroup)
    {
        DatabaseName = measureGroup.ParentDatabase?.Name;
        TableName = measureGroup.Parent?.Name;
        Name = measureGroup.Name;
        Datatype = measureGroup.Type.ToString();
        Description = measureGroup.Description;
        Type =
            SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.MesureGroup);
        // This yields database.cube.group. That is the same shape as the ParentExternalId built
        // for a Measure whose Parent is this group, so the two ids match.
        ExternalId = BuildExternalId(measureGroup.ParentDatabase?.Name, measureGroup.Parent?.Name, measureGroup.Name);
        Initialize();
    }

    private void Initialize(Measure measure)
    {
        DatabaseName = measure.ParentDatabase?.Name;
        // TableName holds the cube, while Path below holds the measure group name at Level 2.
        TableName = measure.ParentCube?.Name;
        Name = measure.Name;
        Datatype = measure.DataType.ToString();
        Description = measure.Description;
        Path = measure.Parent?.Name;
        Level = 2;
        // Positions are one-based: IndexOf returns 0 for the first measure, which gives 1. A null
        // Parent makes the whole expression null, and a measure missing from the list gets 0.
        Position = measure.Parent?.Measures.IndexOf(measure) + 1;
        // Whitespace-only expressions count as absent, which leaves IsComputed and ComputedFormula
        // untouched.
        if (!string.IsNullOrWhiteSpace(measure.MeasureExpression))
        {
            IsComputed = true;
            ComputedFormula = measure.MeasureExpression;
        }

        Type =
            SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Measure);
        // The middle part is the measure group, not the cube. For example, database Sales, cube
        // Cube1, group Orders and measure Qty give ExternalId Sales.Orders.Qty and
        // ParentExternalId Sales.Cube1.Orders.
        ExternalId = BuildExternalId(measure.ParentDatabase?.Name, measure.Parent?.Name, measure.Name);
        ParentExternalId = BuildExternalId(measure.ParentDatabase?.Name, measure.Parent?.Parent?.Name,
            measure.Parent?.Name);
        Initialize();
    }

    private void Initialize(Kpi kpi)
    {
        DatabaseName = kpi.ParentDatabase?.Name;
        TableName = kpi.Parent?.Name;
        Name = kpi.Name;
        Description = kpi.Description;
        IsComputed = true;
        // A KPI is always marked computed, and its Value expression serves as the formula.
        ComputedFormula = kpi.Value;
        ExternalId = BuildExternalId(kpi.ParentDatabase?.Name, kpi.Parent?.Name, kpi.Name);
        Type =
            SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Kpi);
        Initialize();
    }

    private void Initialize(CubeDimension dimension)
    {
        DatabaseName = dimension.ParentDatabase?.Name;
        TableName = dimension.Parent?.Name;
        Name = dimension.Name;
        Description = dimension.Description;
        ExternalId = BuildExternalId(dimension.ParentDatabase?.Name, dimension.Parent?.Name, dimension.Name);
        Type =
            SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Dimension);
        Initialize();
    }

    private void Initialize(CalculatedMeasure measure)
    {
        DatabaseName = measure.DatabaseName;
        TableName = measure.CubeName;
        Name = measure.Name;
        Path = measure.AssociatedMeasureGroup;
        ExternalId = BuildExternalId(measure.DatabaseName, measure.CubeName, measure.Name);
        // The parent id names the associated measure group in the same database.cube.group form
        // that measure groups use for their own ExternalId.
        ParentExternalId = BuildExternalId(measure.DatabaseName, measure.CubeName, measure.AssociatedMeasureGroup);
        Type =
            SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.CalculatedMeasure);
        ComputedFormula = measure.Expression;
        Initialize();
    }

    private void Initialize(DimensionAttribute dimensionAttribute)
    {
        DatabaseName = dimensionAttribute.ParentDatabase?.Name;
        TableName = dimensionAttribute.Parent?.Name;
        Name = dimensionAttribute.Name;
        Datatype = dimensionAttribute.Type.ToString();
        Description = dimensionAttribute.Description;
        ExternalId = BuildExternalId(dimensionAttribute.ParentDatabase?.Name, dimensionAttribute.Parent?.Name,
            dimensionAttribute.Name);
        // Key attributes get the Id subtype and are flagged as identity, while every other usage
        // gets Attribute.
        if (dimensionAttribute.Usage == AttributeUsage.Key)
        {
            IsIdentity = true;
            Type =
                SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                    SharedObjectSubtypeEnum.ObjectSubtype.Id);
        }
        else
        {
            Type =
                SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                    SharedObjectSubtypeEnum.ObjectSubtype.Attribute);
        }

        Initialize();
    }

    private void Initialize(AttributeColumn dimensionAttribute)
    {
        DatabaseName = dimensionAttribute.DatabaseName;
        TableName = dimensionAttribute.TableName;
        Name = dimensionAttribute.Name;
        Datatype = dimensionAttribute.Datatype;
        Description = dimensionAttribute.Description;
        ComputedFormula = dimensionAttribute.Script;
        ExternalId = BuildExternalId(dimensionAttribute.DatabaseName, dimensionAttribute.TableName,
            dimensionAttribute.Name);
        // This is the same Key-versus-other split as for DimensionAttribute, with the attribute's
        // Script carried over as the formula above.
        if (dimensionAttribute.Usage == AttributeUsage.Key)
        {
            IsIdentity = true;
            Type =
                SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                    SharedObjectSubtypeEnum.ObjectSubtype.Id);
        }
        else
        {
            Type =
                SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                    SharedObjectSubtypeEnum.ObjectSubtype.Attribute);
        }

        Initialize();
    }

    private void Initialize(DataTable dataTable)
    {
        // The DataSet name stands in as the table name and the DataTable's own name as the column
        // name. A table with no DataSet gets a null TableName and an id made of its table name
        // alone.
        TableName = dataTable.DataSet?.DataSetName;
        Name = dataTable.TableName;
        // Datatype carries the Report object-type string rather than a CLR type name.
        Datatype = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report);
        Type =
            SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Table);
        ExternalId = BuildExternalId(dataTable.DataSet?.DataSetName, dataTable.TableName);
        Initialize();
    }

    private void Initialize(DataColumn dataColumn)
    {
        string dbName = dataColumn.Table?.DataSet?.DataSetName;
        var tabExtProps = dataColumn.Table?.ExtendedProperties;
        string dataTableName = dataColumn.Table?.TableName;
        // When the DbTableName extended property is present and non-null, it replaces the
        // DataTable name in TableName only. ExternalId and TableExternalId below keep the
        // DataTable name.
        if (tabExtProps != null && tabExtProps.ContainsKey("DbTableName") && tabExtProps["DbTableName"] != null)
            TableName = $"{dbName}.{tabExtProps["DbTableName"]}";
        else
            TableName = dbName + "." + dataTableName;
        Name = dataColumn.ColumnName;
        Datatype = dataColumn.DataType?.Name;
        // This includes the dataset segment, like TableExternalId, so tables and columns with the
        // same names in different datasets produce distinct identifiers.
        ExternalId = BuildExternalId(dbName, dataTableName, dataColumn.ColumnName);
        // Plain concatenation, unlike BuildExternalId, keeps empty parts. A table Orders with no
        // DataSet gives ".Orders" here but "Orders.Col" as ExternalId for column Col.
        TableExternalId = dbName + "." + dataTableName;
        Type =
            SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Table);
        // This is one-based like the Measure positions, and a column with no Table gets null.
        Position = dataColumn.Table?.Columns.IndexOf(dataColumn) + 1;
        Initialize();
    }

    /// <summary>
    /// Joins only the non-null, non-empty parts with dots, so (null, "Cube", "Qty") yields
    /// "Cube.Qty". Whitespace parts are kept, and all-empty input yields an empty string.
    /// </summary>
    private static string BuildExternalId(params string[] parts)
    {
        return string.Join(".", parts.Where(part => !string.IsNullOrEmpty(part)));
    }
}
