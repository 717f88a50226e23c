/*
 * Builds the Steward Hub navigation menu. GetTree returns one root node per StewardHubRootNodes
 * value, hiding the BusinessDomain root when the license lacks business domains, and GetSubnodes
 * expands a single root on demand. Each root kind has its own builder. Domain, glossary and
 * reference-data roots get their workflow-status nodes from IStewardHubWorkflowMenuNodeService.
 * Count-based nodes (unlinked objects, term and PK suggestions, tables without a PK, unassigned
 * user custom fields) come from MediatR count queries built by StewardHubMenuNodeQueryMapper, and
 * a node is added only when its count says there is something to show. Within a request every
 * query is awaited one after another, never in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.AccountLicense.Interfaces;
using static Brivitro.Application.Features.Menus.Enums.StewardHubRootNodesEnum;
using Brivitro.Application.Features.Menus.Queries.GetStewardHubMenuSubnodeQuery;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsWithUnassignedUserCFCount;
using Brivitro.Application.Features.StewardHub.Queries.GetPKSuggestionsCount;
using Brivitro.Application.Features.StewardHub.Queries.GetTablesWithoutPKCount;
using Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestionsCount;
using Brivitro.Application.Features.StewardHub.Queries.GetUnlinkedObjectsToDomainCount;
using Brivitro.CommonModels.Models.Features.Domains;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Menus.StewardHub.Tools;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using MediatR;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.StewardHub;

/// <summary>
/// Holds no state besides the injected services; every call rebuilds its nodes from fresh counts,
/// and nothing is kept in this class between calls.
/// </summary>
public class StewardHubMenuTreeService : IStewardHubMenuTreeService
{
    private readonly ILicenseModulesService licenseModulesService;
    private readonly IUnitOfWork unitOfWork;
    private readonly IMediator mediator;
    private readonly IStewardHubWorkflowMenuNodeService stewardHubWorkflowMenuNodeService;

    public StewardHubMenuTreeService(
        ILicenseModulesService licenseModulesService,
        IUnitOfWork unitOfWork,
        IMediator mediator,
        IStewardHubWorkflowMenuNodeService stewardHubWorkflowMenuNodeService)
    {
        this.licenseModulesService = licenseModulesService;
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
        this.stewardHubWorkflowMenuNodeService = stewardHubWorkflowMenuNodeService;
    }

    public async Task<IEnumerable<MenuNodeDTO>> GetTree(CancellationToken cancellationToken)
    {
        // The license is checked on every call, so a change to the business domains module shows
        // up the next time the tree is requested.
        bool hasBusinessDomains = await licenseModulesService.HasBusinessDomains(cancellationToken);
        // Enum.GetValues returns the values in ascending numeric order, and that order becomes the
        // order of the root nodes in the menu.
        StewardHubRootNodes[] stewardHubRootNodes = Enum.GetValues<StewardHubRootNodes>();
        if (!hasBusinessDomains)
        {
            stewardHubRootNodes = stewardHubRootNodes.Where(rootNode => rootNode != StewardHubRootNodes.BusinessDomain).ToArray();
        }

        // Select is lazy: the root node DTOs are created only when the caller enumerates the
        // result, and they are created again on each enumeration.
        return stewardHubRootNodes.Select(StewardHubMenuNodeCreator.CreateRootNode);
    }

    public Task<IEnumerable<MenuNodeDTO>> GetSubnodes(GetStewardHubMenuSubnodeQuery request, CancellationToken cancellationToken)
    {
        // The root node is rebuilt from the requested enum value, and the switch reads its RootId
        // back to choose a builder; an unrecognised value falls to the default arm and yields an
        // empty list.
        MenuNodeDTO rootNode = StewardHubMenuNodeCreator.CreateRootNode(request.StewardHubRootNode);
        // DataRoles and DataModel are served only by count queries; they must not reach the
        // workflow node service, whose category mapping throws ArgumentException for these roots.
        return (StewardHubRootNodes)rootNode.RootId switch
        {
            StewardHubRootNodes.BusinessDomain => GetDomainSubnodes(rootNode, request, DomainTypeEnum.Business, cancellationToken),
            StewardHubRootNodes.DataDomain => GetDomainSubnodes(rootNode, request, DomainTypeEnum.Technical, cancellationToken),
            StewardHubRootNodes.Glossary => GetGlossarySubnodes(rootNode, request, cancellationToken),
            StewardHubRootNodes.ReferenceData => GetReferenceDataSubnodes(rootNode, request, cancellationToken),
            StewardHubRootNodes.DataRoles => GetDataRolesSubnodes(rootNode, request, cancellationToken),
            StewardHubRootNodes.DataModel => GetDataModelSubnodes(rootNode, request, cancellationToken),
            _ => Task.FromResult(Enumerable.Empty<MenuNodeDTO>())
        };
    }

    #region Domains

    /// <summary>
    /// Workflow status nodes for domain objects of the given domain type come first, and the
    /// unlinked-objects node is appended at the end when one exists; Business maps from the
    /// BusinessDomain root and Technical from the DataDomain root.
    /// </summary>
    private async Task<IEnumerable<MenuNodeDTO>> GetDomainSubnodes(MenuNodeDTO rootNode, GetStewardHubMenuSubnodeQuery request, DomainTypeEnum domainType, CancellationToken cancellationToken)
    {
        IEnumerable<MenuNodeDTO> workflowNodes = await stewardHubWorkflowMenuNodeService.GetWorkflowMenuNodeDtos(rootNode, TypeToString(ObjectType.Domain), DomainType.TypeToString(domainType), request, cancellationToken);
        MenuNodeDTO unlinkedObjectsMenuNodeDto = await GetUnlinkedObjectsMenuNodeDto(rootNode, request, domainType, cancellationToken);

        return unlinkedObjectsMenuNodeDto == null ? workflowNodes : workflowNodes.Append(unlinkedObjectsMenuNodeDto);
    }

    #endregion

    #region Glossary

    /// <summary>
    /// The term suggestions node is added before the workflow nodes so it is listed first; workflow
    /// nodes are requested for terms with a null subtype.
    /// </summary>
    private async Task<IEnumerable<MenuNodeDTO>> GetGlossarySubnodes(MenuNodeDTO rootNode, GetStewardHubMenuSubnodeQuery request, CancellationToken cancellationToken)
    {
        List<MenuNodeDTO> nodes = new();

        await AddTermSuggestionNode(nodes, rootNode, request, cancellationToken);

        nodes.AddRange(await stewardHubWorkflowMenuNodeService.GetWorkflowMenuNodeDtos(rootNode, TypeToString(ObjectType.Term), null, request, cancellationToken));

        return nodes;
    }

    #endregion

    #region Reference data

    /// <summary>
    /// Reference data has only workflow status nodes for lookup objects, so without the workflows
    /// module or without matching statuses the list is empty.
    /// </summary>
    private Task<IEnumerable<MenuNodeDTO>> GetReferenceDataSubnodes(MenuNodeDTO rootNode, GetStewardHubMenuSubnodeQuery request, CancellationToken cancellationToken)
    {
        return stewardHubWorkflowMenuNodeService.GetWorkflowMenuNodeDtos(rootNode, TypeToString(ObjectType.Lookup), null, request, cancellationToken);
    }

    #endregion

    #region Data roles

    /// <summary>
    /// Sends the unlinked-objects count query for the domain type; a count of exactly zero returns
    /// null, which GetDomainSubnodes reads as no node. Example: 5 unlinked business-domain objects
    /// yield one node carrying 5.
    /// </summary>
    private async Task<MenuNodeDTO> GetUnlinkedObjectsMenuNodeDto(MenuNodeDTO rootNode, GetStewardHubMenuSubnodeQuery request, DomainTypeEnum domainType, CancellationToken cancellationToken)
    {
        GetUnlinkedObjectsToDomainCountQuery query = StewardHubMenuNodeQueryMapper.MapUnlinkedObjects(request, domainType);
        Result<int> unlinkedCount = await mediator.Send(query, cancellationToken);
        if (unlinkedCount.Value == 0)
        {
            return null;
        }

        return StewardHubMenuNodeCreator.CreateUnlinkedObjectsNode(rootNode, unlinkedCount.Value);
    }

    private async Task<IEnumerable<MenuNodeDTO>> GetDataRolesSubnodes(MenuNodeDTO rootNode, GetStewardHubMenuSubnodeQuery request, CancellationToken cancellationToken)
    {
        // Only custom fields whose Type is exactly "USER" produce data-role nodes; the string
        // comparison is ordinal and case-sensitive.
        IEnumerable<EntityFrameworkModel.Models.CustomFields> customFields = (await unitOfWork.CustomFieldsRepository.GetDefinitionsWithClassificatorsFromCache(cancellationToken))
            .Where(customField => customField.Type == "USER");

        List<MenuNodeDTO> nodes = new();
        // One count query is sent per user custom field, awaited in turn, so the cost grows with
        // the number of such fields, and the nodes keep the order the cache returns. Example:
        // fields with counts 0, 4 and 2 produce two nodes, carrying 4 and 2.
        foreach (EntityFrameworkModel.Models.CustomFields cf in customFields)
        {
            GetObjectsWithUnassignedUserCFCountQuery query = StewardHubMenuNodeQueryMapper.MapUnassignedUserCF(request, cf.CustomFieldId);
            Result<int> unassignedCount = await mediator.Send(query, cancellationToken);
            if (unassignedCount.Value > 0)
            {
                nodes.Add(StewardHubMenuNodeCreator.CreateUserCFNode(rootNode, cf, unassignedCount.Value));
            }
        }

        return nodes;
    }

    #endregion

    #region Data model

    /// <summary>
    /// PK suggestions are listed before tables without a PK; either node is left out when its count
    /// is zero, so the result holds zero, one or two nodes.
    /// </summary>
    private async Task<IEnumerable<MenuNodeDTO>> GetDataModelSubnodes(MenuNodeDTO rootNode, GetStewardHubMenuSubnodeQuery request, CancellationToken cancellationToken)
    {
        List<MenuNodeDTO> nodes = new();

        await AddPKSuggestionNode(nodes, rootNode, request, cancellationToken);

        await AddTablesWithoutPKNode(nodes, rootNode, request, cancellationToken);

        return nodes;
    }

    /// <summary>
    /// Appends to the caller's list instead of returning a node, so the call order in
    /// GetDataModelSubnodes fixes the menu order.
    /// </summary>
    private async Task AddTablesWithoutPKNode(List<MenuNodeDTO> nodes, MenuNodeDTO rootNode, GetStewardHubMenuSubnodeQuery request, CancellationToken cancellationToken)
    {
        GetTablesWithoutPKCountQuery query = StewardHubMenuNodeQueryMapper.MapTablesWithoutPK(request);
        Result<int> tablesWithoutPKCount = await mediator.Send(query, cancellationToken);
        if (tablesWithoutPKCount.Value > 0)
        {
            nodes.Add(StewardHubMenuNodeCreator.CreateTablesWithoutPKNode(rootNode, tablesWithoutPKCount.Value));
        }
    }

    private async Task AddPKSuggestionNode(List<MenuNodeDTO> nodes, MenuNodeDTO rootNode, GetStewardHubMenuSubnodeQuery request, CancellationToken cancellationToken)
    {
        GetPKSuggestionsCountQuery pkSuggestionsCountQuery = StewardHubMenuNodeQueryMapper.MapPKSuggestions(request);
        Result<int> pkSuggestionsCount = await mediator.Send(pkSuggestionsCountQuery, cancellationToken);
        if (pkSuggestionsCount.Value > 0)
        {
            nodes.Add(StewardHubMenuNodeCreator.CreatePKSuggestionsNode(rootNode, pkSuggestionsCount.Value));
        }
    }

    #endregion

    #region Term suggestions

    /// <summary>
    /// Follows the same add-if-positive pattern as the data-model helpers: the caller's list is
    /// changed in place, and a zero count adds nothing.
    /// </summary>
    private async Task AddTermSuggestionNode(List<MenuNodeDTO> nodes, MenuNodeDTO rootNode, GetStewardHubMenuSubnodeQuery request, CancellationToken cancellationToken)
    {
        GetTermSuggestionsCountQuery termSuggestionsCountQuery = StewardHubMenuNodeQueryMapper.MapTermSuggestions(request);
        Result<int> termSuggestionsCount = await mediator.Send(termSuggestionsCountQuery, cancellationToken);
        if (termSuggestionsCount.Value > 0)
        {
            nodes.Add(StewardHubMenuNodeCreator.CreateTermSuggestionsNode(rootNode, termSuggestionsCount.Value));
        }
    }

    #endregion
}
