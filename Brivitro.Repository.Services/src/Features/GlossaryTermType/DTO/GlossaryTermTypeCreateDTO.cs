/*
 * Create request for a glossary term type: required name and list name, and an icon id that must
 * not be negative.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.GlossaryTermType.DTO;

public record GlossaryTermTypeCreateDTO([Required] string Name,
    [Required]
    string ListName,
    [Range(0, int.MaxValue)] int IconId);
