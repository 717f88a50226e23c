/*
 * An input parameter: a name and an optional text value.
 */
namespace Brivitro.Persistence.Features.Widgets;

public record InputParameter(string Name, string? Value);
