/*
 * Record describing what a glossary entry links to: id, name, title, type and classes.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.DTO;

public record GlossaryEntryLinkedTo(int Id, string Name, string Title, ValueNameDTO Type, ValueNameDTO Class, ValueNameDTO ContainerClass);
