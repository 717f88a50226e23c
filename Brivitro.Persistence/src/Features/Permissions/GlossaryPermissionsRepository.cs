/*
 * Checks whether a glossary or any of its children passes the visibility filter from
 * IGlossariesQueryProvider. It does this by asking whether the filtered query has any row.
 */
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence.Features.Glossaries;
using Brivitro.Persistence.Features.Permissions.Interfaces;

namespace Brivitro.Persistence.Features.Permissions;

internal class GlossaryPermissionsRepository : 
	IGlossaryPermissionsRepository, IAssetViewPermissionsRepository
{
	private readonly IGlossariesQueryProvider glossariesQueryProvider;

	public GlossaryPermissionsRepository(IGlossariesQueryProvider glossariesQueryProvider)
	{
		this.glossariesQueryProvider = glossariesQueryProvider;
	}

	public async Task<bool> HasItselfOrAnyChildrenDocumentationViewAsync(int glossaryId,
		CancellationToken cancellationToken = new CancellationToken())
	{
		// The glossary id is matched against the DatabaseId column. The ! operators only silence
		// nullable warnings and do nothing at run time.
		return await (await glossariesQueryProvider!.GetBaseQueryWithAnyChildVisibilityFilterAsync(glossary => glossary.DatabaseId == glossaryId, cancellationToken)!)!
			.AnyAsync(cancellationToken)!;
	}
}
