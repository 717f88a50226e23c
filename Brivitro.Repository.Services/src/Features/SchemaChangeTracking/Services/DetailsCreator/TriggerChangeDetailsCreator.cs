/*
 * Lists the changed settings of a trigger: the timing flags, the insert, update and delete events,
 * the disabled flag and the definition. Flag values are turned into strings, such as "True" and
 * "False", so they can use the shared string comparison. A null change record yields no rows.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.DetailsCreator;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.DetailsCreator;

public class TriggerChangeDetailsCreator : BaseChangeDetailsCreator, IObjectChangeDetailsCreator
{
    /// <summary>
    /// These labels name trigger settings. BEFORE labels the trigger's timing flag and does not
    /// mean the prior value, which is read from the Before-prefixed properties.
    /// </summary>
    public const string BEFORE = "Before";
    public const string AFTER = "After";
    public const string INSTEAD_OF = "Instead of";
    public const string ON_INSERT = "On insert";
    public const string ON_UPDATE = "On update";
    public const string ON_DELETE = "On delete";
    public const string DISABLED = "Disabled";
    public const string DEFINITION = "Definition";
    private readonly TriggersChanges triggerChanges;

    public TriggerChangeDetailsCreator(TriggersChanges triggerChanges)
    {
        this.triggerChanges = triggerChanges;
        // The operation is copied so the base class can swap the prior and current values when the
        // trigger was deleted.
        this.operation = this.triggerChanges?.Operation;
    }

    protected override IEnumerable<ChangeDetailsRowDTO> CreateDetails()
    {
        List<ChangeDetailsRowDTO> result = new List<ChangeDetailsRowDTO>();

        if (triggerChanges == null)
        {
            return result;
        }

        // A null prior flag becomes a null string, so a new trigger reports every flag. Example:
        // BeforeBefore null and Before true gives a row with an empty prior value and "True".
        result.Add(GetAttributeDetails(BEFORE, triggerChanges.BeforeBefore?.ToString(),
            triggerChanges.Before.ToString()));
        result.Add(GetAttributeDetails(AFTER, triggerChanges.BeforeAfter?.ToString(),
            triggerChanges.After.ToString()));
        result.Add(GetAttributeDetails(INSTEAD_OF, triggerChanges.BeforeInsteadOf?.ToString(),
            triggerChanges.InsteadOf.ToString()));
        result.Add(GetAttributeDetails(ON_INSERT, triggerChanges.BeforeOnInsert?.ToString(),
            triggerChanges.OnInsert.ToString()));
        result.Add(GetAttributeDetails(ON_UPDATE, triggerChanges.BeforeOnUpdate?.ToString(),
            triggerChanges.OnUpdate.ToString()));
        result.Add(GetAttributeDetails(ON_DELETE, triggerChanges.BeforeOnDelete?.ToString(),
            triggerChanges.OnDelete.ToString()));
        result.Add(GetAttributeDetails(DISABLED, triggerChanges.BeforeDisabled?.ToString(),
            triggerChanges.Disabled.ToString()));
        // The definition row uses the base class label, which is the same text as DEFINITION.
        result.Add(GetAttributeDetails(BaseChangeDetailsCreator.definition, triggerChanges.BeforeDefinition,
            triggerChanges.Definition));

        return result;
    }
}
