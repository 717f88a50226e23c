/*
 * Describes one data asset linked to a glossary entry, which may be a database object, a column or
 * a parameter, and derives the database title from whichever link applies.
 */
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.DTO;

public class LinkedDataAssetDTO
{
    public int Id { get; set; }
    public string DisplayName { get; set; }
    public PlainDescriptionDTO Comment { get; set; }
    /// <summary>
    /// Any class value other than "COLUMN" reads the title through LinkedDatabaseObject, while a
    /// column reaches its database through its parent object; a missing link on either path yields
    /// null.
    /// </summary>
    public string DatabaseTitle
    {
        get
        {
            if (!LinkedDataAssetClass.Value.Equals("COLUMN"))
            {
                return LinkedDatabaseObject?.Database.Title;
            }
            return LinkedColumn?.ParentDatabaseObject?.Database.Title;
        }
    }
    public ValueNameDTO LinkedDataAssetClass { get; set; }
    public BaseObjectDTO LinkedDatabaseObject { get; set; }
    public ColumnDTO LinkedColumn { get; set; }
    public ParameterDTO LinkedParameter { get; set; }
    public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
}
