namespace Brivitro.CommonModels.Attributes;

/// <summary>
/// Marks a string member whose HTML is sanitized before it is stored or returned
/// (read by Brivitro.Repository.Services.Services.Sanitizer).
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class XSSProtectionAttribute : Attribute
{
}
