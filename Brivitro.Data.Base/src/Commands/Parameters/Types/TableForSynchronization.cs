using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// Table, view or structure read from a source database during synchronization.
/// </summary>
public class TableForSynchronization: BaseWithCustomFieldsForSynchronization
{
    public int DatabaseId { get; set; }
    public string Name { get; set; }
    public string Schema { get; set; }
    /// <summary>
    /// Free-text type code matched by DbObject.IsDbObjectType, accepting both full names and
    /// one-letter forms.
    /// </summary>
    public string ObjectType { get; set; }
    public string Subtype { get; set; }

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
    /// <summary>
    /// Language of the definition text, as in ProcedureForSynchronization.
    /// </summary>
    public string Language { get; set; }

    /// <summary>
    /// Creation date in DBMS (if available).
    /// </summary>
    public DateTime? DbmsCreationDate { get; set; }

    /// <summary>
    /// Modification date in DBMS (if available).
    /// </summary>
    public DateTime? DbmsModificationDate { get; set; }

    /// <summary>
    /// Name that user can additional name object (title is not used by the program, it is just supplemental info).
    /// </summary>
    public string Title { get; set; }
}
