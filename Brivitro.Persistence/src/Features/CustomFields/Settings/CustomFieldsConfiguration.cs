/*
 * Holds the timeouts, in seconds, for editing and for deleting custom fields.
 */
namespace Brivitro.Persistence.Features.CustomFields.Settings;

public class CustomFieldsConfiguration
{
    public int EditTimeoutInSeconds { get; init; }
    public int DeleteTimeoutInSeconds { get; init; }
}
