/*
 * Represents one documented parameter of a procedure or report, loaded from a DbDataReader row
 * together with the custom fields handled by the CustomFieldsData base. The DbDataReader
 * constructor calls the overridden Initialize, which copies the parameter's own columns and then
 * calls base.Initialize(data) so the base reads its custom-field columns from the same row.
 * Properties with private setters, such as DatatypeWithoutLength, DescriptionSource and the parent
 * object details, can only be filled by that Initialize within this class.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Procedures.Parameters;
public class ParameterObject : CustomFieldsData, IInitializable, IBasicIdentification, IDescription, IDescriptionSource, IStatus
{
    public int ParameterId { get; set; }
    /// <summary>
    /// ProcedureId and ReportId are both nullable and read from separate columns, so a row can
    /// carry either owner id.
    /// </summary>
    public int? ProcedureId { get; set; }
    public int? ReportId { get; set; }
    public int OrdinalPosition { get; set; }
    public string ParameterMode { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string CreatedBy { get; set; }
    public DateTime CreationDate { get; set; }
    public string ModifiedBy { get; set; }
    public string Name { get; set; }
    public string Datatype { get; set; }
    public string DataLength { get; set; }
    public string DatatypeWithoutLength { get; private set; }
    public string Status { get; set; }
    public string Description { get; set; }
    public string DescriptionSource { get; private set; }
    public string Source { get; set; }

    public string ParentSchema { get; private set; }
    public string ParentName { get; private set; }
    public string ParentObjectType { get; private set; }
    public string DatabaseName { get; private set; }



    public ParameterObject()
    {

    }

    public ParameterObject(DbDataReader data)
    {
        Initialize(data);
    }
    /// <summary>
    /// Overrides the base Initialize so one call loads both the parameter columns and the inherited
    /// custom fields; ParameterWithReferenceObject extends it by reading its own columns and then
    /// calling this one.
    /// </summary>
    public override void Initialize(DbDataReader data)
    {
        this.ParameterId = data.Field<int>("parameter_id");
        this.ProcedureId = data.Field<int?>("procedure_id");
        this.ReportId = data.Field<int?>("report_id");
        this.OrdinalPosition = data.Field<int>("ordinal_position");
        this.ParameterMode = data.Field<string>("parameter_mode");
        this.LastModificationDate = data.Field<DateTime>("last_modification_date");
        this.CreatedBy = data.Field<string>("created_by");
        this.CreationDate = data.Field<DateTime>("creation_date");
        this.ModifiedBy = data.Field<string>("modified_by");
        this.Name = data.Field<string>("name");
        this.Datatype = data.Field<string>("datatype");
        this.Status = data.Field<string>("status");
        this.Description = data.Field<string>("description");
        this.DescriptionSource = data.Field<string>("description_source");
        this.Source = data.Field<string>("source");
        this.DataLength = data.Field<string>("data_length");
        // This column is read by the camelCase name datatypeWithoutLength, unlike the snake_case
        // names around it.
        this.DatatypeWithoutLength = data.Field<string>("datatypeWithoutLength");
        this.ParentSchema = data.Field<string>("parent_schema");
        this.ParentName = data.Field<string>("parent_name");
        this.ParentObjectType = data.Field<string>("parent_object_type");
        this.DatabaseName = data.Field<string>("database_name");

        // Custom fields are loaded last, after every parameter column has been copied.
        base.Initialize(data);
    }
}
