/*
 * Picks the workflow query service for an asset kind. The four per-kind services come in through
 * the constructor and are handed out by CreateService according to the object type. Each call
 * returns the same injected instance rather than a new one.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Assets.Services;

public class AssetWorkflowServiceFactory: IAssetWorkflowServiceFactory
{
    private readonly ITermsWorkflowQueryService termsInStatusQueryService;
    private readonly ILookupsWorkflowQueryService lookupsInStatusQueryService;
    private readonly IDomainsWorkflowQueryService domainsInStatusQueryService;
    private readonly IAreasWorkflowQueryService areasInStatusQueryService;

    public AssetWorkflowServiceFactory(
        ITermsWorkflowQueryService termsInStatusQueryService,
        ILookupsWorkflowQueryService lookupsInStatusQueryService,
        IDomainsWorkflowQueryService domainsInStatusQueryService,
        IAreasWorkflowQueryService areasInStatusQueryService)
    {
        this.termsInStatusQueryService = termsInStatusQueryService;
        this.lookupsInStatusQueryService = lookupsInStatusQueryService;
        this.domainsInStatusQueryService = domainsInStatusQueryService;
        this.areasInStatusQueryService = areasInStatusQueryService;
    }

    public IWorkflowAssetQueryService CreateService(SharedObjectTypeEnum.ObjectType objectType)
    {
        // Only Term, Lookup, Domain and Area are mapped. Any other object type throws
        // BrivitroArgumentException naming the type instead of returning null. Each field's
        // interface must convert to IWorkflowAssetQueryService for these arms to compile.
        return objectType switch {
            SharedObjectTypeEnum.ObjectType.Term => termsInStatusQueryService,
            SharedObjectTypeEnum.ObjectType.Lookup => lookupsInStatusQueryService,
            SharedObjectTypeEnum.ObjectType.Domain => domainsInStatusQueryService,
            SharedObjectTypeEnum.ObjectType.Area => areasInStatusQueryService,
            _ => throw new BrivitroArgumentException($"Object type: '{objectType}' not support workflow status.")
        };
    }
}
