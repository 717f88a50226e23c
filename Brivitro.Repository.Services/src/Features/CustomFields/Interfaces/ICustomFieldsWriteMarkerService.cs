namespace Brivitro.Repository.Services.Features.CustomFields.Interfaces;

/// <summary>
/// Marks a write service whose objects carry custom fields, so the custom-field controllers can
/// take it whatever object kind it writes.
/// </summary>
public interface ICustomFieldsWriteMarkerService
{
}
