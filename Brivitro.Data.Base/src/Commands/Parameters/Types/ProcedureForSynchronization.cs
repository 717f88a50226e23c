using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// Procedure, function or trigger read from a source database during synchronization, with custom
/// field values from its base.
/// </summary>
public class ProcedureForSynchronization : BaseWithCustomFieldsForSynchronization
{
    public int DatabaseId { get; set; }

    public string Name { get; set; }

    /// <summary>
    ///     Object Schema. Required if not exists in database (if DBMS doesn't support schemas).
    /// </summary>
    public string Schema { get; set; }

    /// <summary>
    /// Free-text type code; DbObject.IsDbObjectType matches such codes against the object type
    /// enum.
    /// </summary>
    public string ObjectType { get; set; }

    /// <summary>
    /// Manual description that user can modify
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Plain-text version of manual description (generated from MD)
    /// </summary>
    public string DescriptionPlain { get; set; }

    /// <summary>
    /// Object definition (if exists)
    /// </summary>
    public string Definition { get; set; }

    public string FunctionType { get; set; } // function, trigger (property only for functions, procedureType is better for triggers, views)

    public string Subtype { get; set; } //trigger, stored procedure etc.

    public string Language { get; set; } // language of object definition

    /// <summary>
    /// Creation date in DBMS (if available).
    /// </summary>
    public DateTime? DbmsCreationDate { get; set; }

    /// <summary>
    /// Modification date in DBMS (if available).
    /// </summary>
    public DateTime? DbmsModificationDate { get; set; }
}
