/*
 * Validates glossary entry input against the database and reports problems as form errors keyed by
 * field. Each public check creates one BrivitroFormErrorsException and lets the helper checks add
 * to it. It throws only at the end, so one call reports every failed rule together rather than
 * stopping at the first. The helpers that take an errors argument only add entries to it.
 */
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces.Queries;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using Brivitro.Public.Models.Resources.GlossaryEntries;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Repository.Services.Features.GlossaryEntryType.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Validation;

public class EntryValidationService : BaseService, IEntryValidationService
{
    private const string PARENT_ERROR_MESSAGE = "Provided parent is incorrect.";
    private const string PARENT_ERROR_KEY = "Parent";
    private readonly IGlossariesQueryService glossariesQueryService;
    private readonly IGlossaryTermsQueryService glossaryTermsQueryService;
    private readonly IGlossaryTermTypesRepository glossaryTermTypesQueryService;

    public EntryValidationService(
        RepositoryDbContext repositoryContext,
        IGlossariesQueryService glossariesQueryService,
        IGlossaryTermsQueryService glossaryTermsQueryService,
        IGlossaryTermTypesRepository glossaryTermTypesQueryService)
        : base(repositoryContext)
    {
        this.glossariesQueryService = glossariesQueryService;
        this.glossaryTermsQueryService = glossaryTermsQueryService;
        this.glossaryTermTypesQueryService = glossaryTermTypesQueryService;
    }

    /// <summary>
    /// Checks a new entry: a non-blank title, an existing glossary, an existing parent if one is
    /// given, and an existing type.
    /// </summary>
    public async Task Validate(GlossaryEntryCreateDTO input)
    {
        BrivitroFormErrorsException errors = new();

        ValidateTitle(input, errors);
        await ValidateGlossary(input.GlossaryId, errors);
        await ValidateEntry(input.ParentId, PARENT_ERROR_KEY, PARENT_ERROR_MESSAGE, errors);
        await ValidateType(input.TypeId, errors);

        errors.ThrowIfHasErrors();
    }

    public async Task ValidateType(int typeId)
    {
        BrivitroFormErrorsException errors = new();

        await ValidateType(typeId, errors);

        errors.ThrowIfHasErrors();
    }

    /// <summary>
    /// The self-parent case is checked here because ValidateParentIsChild compares each ancestor's
    /// ParentId with entryId and never compares parentId itself with entryId.
    /// </summary>
    public async Task ValidateParent(int entryId, int? parentId, int glossaryId)
    {
        BrivitroFormErrorsException errors = new();

        if (entryId == parentId)
        {
            errors.Add(PARENT_ERROR_KEY, "The selected glossary entry can not be the parent of itself.");
        }

        await ValidateParentIsChild(entryId, parentId, PARENT_ERROR_KEY, errors);

        await ValidateEntry(parentId, PARENT_ERROR_KEY, PARENT_ERROR_MESSAGE, errors);
        await ValidateGlossary(glossaryId, errors);

        errors.ThrowIfHasErrors();
    }

    /// <summary>
    /// Walks up from the proposed parent with one query per level, and stops when a level has no
    /// ParentId or the term is missing. Example: entry 5 gets proposed parent 8, term 8 has
    /// ParentId 3, and term 3 has ParentId 5. The second step finds 5 and adds the descendant
    /// error.
    /// </summary>
    public async Task ValidateParentIsChild(
        int entryId,
        int? parentId,
        string errorKey,
        BrivitroFormErrorsException errors)
    {
        if (!parentId.HasValue)
        {
            return;
        }

        GlossaryTerms? parent = await glossaryTermsQueryService.GetTermById(parentId)
            .FirstOrDefaultAsync();

        if (parent?.ParentId == entryId)
        {
            errors.Add(errorKey, "The selected glossary entry is a descendant of current one.");
            return;
        }

        await ValidateParentIsChild(entryId, parent?.ParentId, errorKey, errors);
    }

    /// <summary>
    /// A null entryId is valid and skips the query, while a non-null id must name an existing term
    /// or message is added under errorKey. GetTermById applies no visibility filter, so existence
    /// does not depend on who can see the term.
    /// </summary>
    public async Task ValidateEntry(
        int? entryId,
        string errorKey,
        string message,
        BrivitroFormErrorsException errors)
    {
        bool parentExists = entryId.HasValue &&
                            await glossaryTermsQueryService.GetTermById(entryId)
                                .AnyAsync();

        if (entryId.HasValue && !parentExists)
        {
            errors.Add(errorKey, message);
        }
    }

    private async Task ValidateGlossary(
        int id,
        BrivitroFormErrorsException errors)
    {
        // A missing glossary is reported under the Root key rather than under a field key.
        if (!await glossariesQueryService.GetGlossary(id).AnyAsync())
        {
            errors.Add("Root", "Provided database does not exist.");
        }
    }

    private void ValidateTitle(GlossaryEntryCreateDTO input, BrivitroFormErrorsException errors)
    {
        // Null, empty and whitespace-only titles all fail.
        if (string.IsNullOrEmpty(input.Title) || input.Title.All(char.IsWhiteSpace))
        {
            errors.Add(nameof(GlossaryEntryCreateDTO.Title), "Title can not be empty.");
        }
    }

    /// <summary>
    /// Also backs the public ValidateType(int), which wraps this check in its own errors object and
    /// throws.
    /// </summary>
    private async Task ValidateType(int typeId, BrivitroFormErrorsException errors)
    {
        bool typeExists = await glossaryTermTypesQueryService.GetTypeById(typeId).AnyAsync();
        if (!typeExists)
        {
            errors.Add("Type", "Provided glossary entry type is incorrect.");
        }
    }
}
