/*
 * Checks an area-creation request against the database before the area is saved: the domain must
 * exist, an optional parent must exist in that same domain, and the new area must not sit deeper
 * than three levels. Each check adds its message to one shared error collection instead of
 * stopping at the first failure. The collection is checked only once, at the end, so a single call
 * can report every problem with the request.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Services;

public class AreaValidatorService : IAreaValidatorService
{
    private readonly RepositoryDbContext repositoryDbContext;

    public AreaValidatorService(RepositoryDbContext repositoryDbContext)
    {
        this.repositoryDbContext = repositoryDbContext;
    }

    public async Task ValidateCreateInputAsync(AreaCreateDTO areaCreateDTO, CancellationToken cancellationToken)
    {
        // One collector is passed to all three checks so that their messages accumulate and are
        // raised together.
        BrivitroFormErrorsException errors = new();

        await ValidateDomainExists(areaCreateDTO, errors, cancellationToken);
        await ValidateParentExists(areaCreateDTO, errors, cancellationToken);
        await ValidateNestedLevel(areaCreateDTO, errors, cancellationToken);

        errors.ThrowIfHasErrors();
    }

    private async Task ValidateDomainExists(AreaCreateDTO areaCreateDTO, BrivitroFormErrorsException errors,
        CancellationToken cancellationToken)
    {
        bool domainExists = await repositoryDbContext.Domains
            .AnyAsync(d => d.DomainId == areaCreateDTO.DomainId, cancellationToken);

        if (!domainExists)
        {
            AddNotFoundError(errors, "domain");
        }
    }

    private async Task ValidateParentExists(AreaCreateDTO areaCreateDTO, BrivitroFormErrorsException errors,
        CancellationToken cancellationToken)
    {
        // A root area has no parent to check, so a missing parent id is valid here.
        if (!areaCreateDTO.ParentAreaId.HasValue)
        {
            return;
        }

        // The domain is compared too, so a parent area that belongs to another domain counts as
        // not found.
        bool areaExists = await repositoryDbContext.Areas
            .AnyAsync(
                d => d.AreaId == areaCreateDTO.ParentAreaId && d.DomainId == areaCreateDTO.DomainId,
                cancellationToken
            );

        if (!areaExists)
        {
            AddNotFoundError(errors, "parent area");
        }
    }

    /// <summary>
    /// Walks up at most three ancestors from the proposed parent. With A as a root, B under A and C
    /// under B, creating under C finds parent C, grandparent B and great-grandparent A, so it
    /// fails; creating under B stops at A, finds no third ancestor and is allowed. It runs even
    /// when the parent check failed, because an unknown parent id simply yields null and ends the
    /// walk.
    /// </summary>
    private async Task ValidateNestedLevel(AreaCreateDTO areaCreateDTO, BrivitroFormErrorsException errors,
        CancellationToken cancellationToken)
    {
        var parent = await GetParentAreaOrDefaultAsync(areaCreateDTO.ParentAreaId, cancellationToken);
        var grandParent = await GetParentAreaOrDefaultAsync(parent?.ParentAreaId, cancellationToken);
        var grandGrandParent = await GetParentAreaOrDefaultAsync(grandParent?.ParentAreaId, cancellationToken);

        if (grandGrandParent is not null)
        {
            errors.Add("AreaLevel", "Couldn't create an area. Up to 3 nested area levels are allowed.");
        }
    }

    private async Task<EntityFrameworkModel.Models.Areas?> GetParentAreaOrDefaultAsync(int? parentAreaId,
        CancellationToken cancellationToken)
    {
        // A null id ends the ancestor chain; every later lookup in the walk then receives null and
        // skips its query.
        if (!parentAreaId.HasValue)
        {
            return null;
        }

        // Unlike the parent check, this lookup does not filter by domain.
        var parentArea = await repositoryDbContext.Areas
            .FirstOrDefaultAsync(d => d.AreaId == parentAreaId, cancellationToken);

        return parentArea;
    }

    private static void AddNotFoundError(BrivitroFormErrorsException errors, string name)
    {
        errors.Add("NotFound", $"Couldn't find {name}.");
    }
}
