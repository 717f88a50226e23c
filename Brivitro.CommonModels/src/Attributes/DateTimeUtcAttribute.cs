namespace Brivitro.CommonModels.Attributes;

/// <summary>
/// Marks a DateTime or DateTime? member whose value the API turns from database time into UTC
/// before it is returned (read by Brivitro.Api.Filters.TransformDateToUtcFilter).
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class DateTimeUtcAttribute : Attribute
{
}
