/*
 * Update request for an existing glossary term type: Id must be at least 1, name and list name are
 * required, and the icon id must not be negative.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.GlossaryTermType.DTO;

public record GlossaryTermTypePatchDTO([Range(1, int.MaxValue)] int Id,
                                           [Required]
                                           string Name,
                                           [Required]
                                           string ListName,
                                           [Range(0, int.MaxValue)]
                                           int IconId);
