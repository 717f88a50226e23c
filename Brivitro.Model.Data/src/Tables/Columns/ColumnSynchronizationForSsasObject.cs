/*
 * Builds column synchronization records from SSAS tabular table columns, perspective columns,
 * measures and perspective measures. Each constructor stores the custom-field inputs it receives
 * and calls the matching Initialize overload. That overload fills names, type, nullability,
 * identity and subtype before calling the parameterless Initialize. Only the two column paths then
 * call LoadCustomFields, which copies chosen property values of the underlying Column into Fields
 * slots by index. The measure constructors take no field codes and load no custom fields.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices.Tabular;

namespace Brivitro.Model.Data.Tables.Columns;

public class ColumnSynchronizationForSsasObject : ColumnSynchronizationObject
{
    public ColumnSynchronizationForSsasObject(Column column,
        IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, Dictionary<int, string> fieldsToLoadCodes)
    {
        ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        FieldsToLoadCodes = fieldsToLoadCodes;
        Initialize(column);
    }
    
    public ColumnSynchronizationForSsasObject(PerspectiveColumn perspectiveColumn,
        IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, Dictionary<int, string> fieldsToLoadCodes)
    {
        ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        FieldsToLoadCodes = fieldsToLoadCodes;
        Initialize(perspectiveColumn);
    }
    
    public ColumnSynchronizationForSsasObject(Measure measure,
        IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(measure);
    }

    public ColumnSynchronizationForSsasObject(PerspectiveMeasure measure,
        IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
    {
        ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        Initialize(measure);
    }

    private void Initialize(Column column)
    {
        DatabaseName = column.Model?.Database?.Name;
        TableName = column.Table?.Name;
        Name = column.Name;
        // Positions here are zero-based, unlike the multidimensional ones: the first column gets
        // 0. A column missing from its table's Columns, or with no table at all, gets null.
        Position = column.Table?.Columns?.Contains(column) != true ? null : column.Table?.Columns.IndexOf(column);
        Datatype = column.DataType.ToString();
        Description = column.Description;
        Nullable = column.IsNullable;
        IsIdentity = column.IsKey;
        // Both calculated kinds are flagged as computed, but the formula is read only when the
        // instance is a CalculatedColumn. Other computed columns keep ComputedFormula unset.
        if (column.Type == ColumnType.Calculated
            || column.Type == ColumnType.CalculatedTableColumn)
        {
            if (column is CalculatedColumn calculatedColumn)
                ComputedFormula = calculatedColumn.Expression;
            IsComputed = true;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Computed);
        }
        else
        {
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Table);
        }

        Initialize();

        LoadCustomFields(column);
    }

    private void Initialize(PerspectiveColumn perspectiveColumn)
    {
        DatabaseName = perspectiveColumn.Model?.Database?.Name;
        TableName = perspectiveColumn.PerspectiveTable?.Name;
        Name = perspectiveColumn.Name;
        // Type, description, nullability and key come from the underlying model column, while name
        // and table come from the perspective.
        Datatype = perspectiveColumn.Column.DataType.ToString();
        Description = perspectiveColumn.Column.Description;
        Nullable = perspectiveColumn.Column.IsNullable;
        IsIdentity = perspectiveColumn.Column.IsKey;
        // This is a zero-based index within the perspective table's columns rather than the model
        // table's, and it is null when the column is absent.
        Position = perspectiveColumn.PerspectiveTable?.PerspectiveColumns?.Contains(perspectiveColumn) != true
            ? null : perspectiveColumn.PerspectiveTable?.PerspectiveColumns.IndexOf(perspectiveColumn);
        if (perspectiveColumn.Column is { Type: ColumnType.Calculated or ColumnType.CalculatedTableColumn }) 
        {
            IsComputed = true;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Computed);

            if (perspectiveColumn.Column is CalculatedColumn calculatedColumn) ComputedFormula = calculatedColumn.Expression;
        }
        else
        {
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Table);
        }

        Initialize();

        // Custom fields are read from the underlying model column, not from the perspective
        // wrapper.
        LoadCustomFields(perspectiveColumn.Column);
    }

    private void Initialize(Measure measure)
    {
        DatabaseName = measure.Model?.Database?.Name;
        TableName = measure.Table?.Name;
        Name = measure.Name;
        Datatype = measure.DataType.ToString();
        Description = measure.Description;
        // Measures are always recorded as nullable, non-identity and computed, with their
        // expression as the formula.
        Nullable = true;
        IsIdentity = false;
        ComputedFormula = measure.Expression;
        IsComputed = true;
        // A measure with an attached KPI gets the Kpi subtype instead of Measure.
        if (measure.KPI == null)
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Measure);
        else
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Kpi);
        Initialize();
    }

    private void Initialize(PerspectiveMeasure measure)
    {
        DatabaseName = measure.Model?.Database?.Name;
        TableName = measure.PerspectiveTable?.Name;
        Name = measure.Name;
        // A perspective measure with no Measure yields null type, description and formula. It also
        // falls into the Measure subtype, because the KPI check sees null.
        Datatype = measure.Measure?.DataType.ToString();
        Description = measure.Measure?.Description;
        Nullable = true;
        IsIdentity = false;
        ComputedFormula = measure.Measure?.Expression;
        IsComputed = true;
        if (measure.Measure?.KPI == null)
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Measure);
        else
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                SharedObjectSubtypeEnum.ObjectSubtype.Kpi);
        Initialize();
    }

    /// <summary>
    /// FieldsToLoadCodes maps an index in Fields to a property name on the Column.
    /// </summary>
    private void LoadCustomFields(Column column)
    {
        if (FieldsToLoadCodes == null) return;
        foreach (var field in FieldsToLoadCodes)
        {
            // Indexes outside Fields and null names are skipped before any lookup, so such entries
            // never reach the reflection call.
            if (field.Key < 0 || field.Key >= this.Fields.Length || field.Value == null)
                continue;
            try
            {
                // Reflection reads the named property and converts it to a string. A missing
                // property or a null value throws, and the empty catch skips that entry, leaving
                // its slot unchanged.
                string value = column.GetType().GetProperty(field.Value)!.GetValue(column, null).ToString();

                // Only IsHidden and DisplayFolder are stored, and any other name is read and then
                // discarded. For example, the entry {3: "IsHidden"} on a hidden column sets
                // Fields[3] to "True".
                if (field.Value.Equals("IsHidden") || field.Value.Equals("DisplayFolder"))
                    this.Fields[field.Key] = value;
            }
            catch
            {
            }
        }
    }
}
