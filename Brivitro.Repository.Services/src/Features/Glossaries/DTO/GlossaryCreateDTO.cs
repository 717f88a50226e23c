/*
 * Input for creating a glossary; Title is required and at most 80 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Glossaries.DTO;

public record GlossaryCreateDTO([Required, StringLength(80)] string Title);
