/*
 * Contract for writing glossary entries: creating one from a DTO, and changing an existing entry's
 * type or its place in the hierarchy, each addressed by entry id.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.UseCases.GetDefaultWorkflowStatus;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Shared.Enums;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;

/// <summary>
/// Implemented by EntryWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IEntryWriteService
{
    Task<int> Create(GlossaryEntryCreateDTO glossaryEntryCreateDTO);
    Task UpdateType(int entryId, int typeId);
    /// <summary>
    /// parentId is nullable, so null is an accepted parent; the glossary id is passed with every
    /// move.
    /// </summary>
    Task UpdateParent(int entryId, int? parentId, int glossaryId);
}
