namespace Brivitro.CommonModels.Models.Features.Objects;

/// <summary>
/// A span of a script: first and last line, first and last character.
/// </summary>
public interface ITextCoordinators
{
    int? LineFrom { get; }
    int? LineTo { get; }
    int? CharFrom { get; }
    int? CharTo { get; }
}
