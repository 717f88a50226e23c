/*
 * Contract for relationships between glossary entries: create one from a DTO, delete one by id,
 * and replace a description by id.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;

/// <summary>
/// Implemented by GlossaryEntriesRelationshipWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IEntryRelationshipWriteService
{
    /// <summary>
    /// Takes the whole DTO and returns an int; the other two members address a relationship by its
    /// id alone.
    /// </summary>
    Task<int> Create(EntryRelationshipCreateDTO input);
    Task Delete(int id);
    Task<string> UpdateDescription(int id, string description);
}
