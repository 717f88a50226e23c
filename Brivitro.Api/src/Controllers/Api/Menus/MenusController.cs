using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Attributes.Licenses;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Application.Features.Menus.Queries.GetApplicationMenu;
using Brivitro.Application.Features.Menus.Queries.GetStewardHubMenuSubnodeQuery;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Repository.Services.Features.Domains.Enums;
using Brivitro.Repository.Services.Features.Menus;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Net;

namespace Brivitro.Api.Controllers.Api.Menus;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class MenusController : Microsoft.AspNetCore.Mvc.ControllerBase
{
    /// <summary>
    /// These three fields are not readonly even though they are only assigned in the constructor.
    /// </summary>
    private Repository.Services.Features.Menus.Interfaces.IMenusService menusService;
    private Brivitro.Repository.Services.Features.Menus.Domains.Interfaces.IContainersTreeService domainsTreeService;
    private Brivitro.Repository.Services.Features.Menus.Interfaces.IStewardHubMenuTreeService stewardHubMenuTreeService;
    private readonly IMediator mediator;

    public MenusController(Repository.Services.Features.Menus.Interfaces.IMenusService menusService, Brivitro.Repository.Services.Features.Menus.Domains.Interfaces.IContainersTreeService domainsTreeService, Repository.Services.Features.Menus.Interfaces.IStewardHubMenuTreeService stewardHubMenuTreeService, IMediator mediator)
    {
        this.menusService = menusService;
        this.domainsTreeService = domainsTreeService;
        this.stewardHubMenuTreeService = stewardHubMenuTreeService;
        this.mediator = mediator;
    }

    /// <summary>
    /// Gets list of business domains - top parent objects
    /// </summary>
    /// <param name="fetchEditPermission">fetch info if domain with edit flag based on current user credentials</param>
    /// <param name="ct">Cancellation token</param>
    /// <response code="200">Returns business domains.</response>
    /// <response code="400">Bad request.</response>
    /// <response code="401">Unauthorized.</response>
    /// <response code="428">License error.</response>
    [ProducesResponseType(typeof(IEnumerable<MenuNodeDTO>), StatusCodes.Status200OK)]
    [ServiceFilter(typeof(BusinessDomainsModuleAttribute))]
    [HttpGet("business-domains")]
    public async Task<IActionResult> GetBusinessDomains([FromQuery] bool fetchEditPermission, CancellationToken ct = default)
    {
        // Both domain endpoints share one service method and differ only in the domain type enum
        // value passed.
        var businessDomains = await domainsTreeService.GetContainers(DomainType.DomainTypeEnum.Business, fetchEditPermission, ct);
        return Ok(businessDomains);
    }

    /// <summary>
    /// Gets list of data domains - top parent objects
    /// </summary>
    /// <param name="fetchEditPermission">fetch info if domain with edit flag based on current user credentials</param>
    /// <param name="ct">Cancellation token</param>
    /// <response code="200">Returns data domains.</response>
    /// <response code="400">Bad request.</response>
    /// <response code="401">Unauthorized.</response>
    [ProducesResponseType(typeof(IEnumerable<MenuNodeDTO>), StatusCodes.Status200OK)]
    [HttpGet("data-domains")]
    public async Task<IActionResult> GetDataDomains([FromQuery] bool fetchEditPermission, CancellationToken ct = default)
    {
        var dataDomains = await domainsTreeService.GetContainers(DomainType.DomainTypeEnum.Data, fetchEditPermission, ct);
        return Ok(dataDomains);
    }

    /// <summary>
    /// Returns database menu structure trees and lists
    /// </summary>
    /// <param name="fetchEditPermission">fetch info if database with edit flag based on current user credentials</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <response code="200">Returns data dictionary tree menu in collection</response>
    /// <response code="401">Unauthorized.</response>
    [ProducesResponseType(typeof(IEnumerable<MenuNodeDTO>), StatusCodes.Status200OK)]
    [HttpPost("data-dictionary")]
    public async Task<IActionResult> GetDataDictionaryRootNodes([FromQuery] bool fetchEditPermission, CancellationToken cancellationToken = default)
    {
        // The third argument is the only-with-edit-permission flag; it is fixed to false here, so
        // every visible database is returned.
        var result = await menusService.GetRootNodes(MenuTreeType.DataDictionary, fetchEditPermission, false, cancellationToken);
        return Ok(result);
    }

    /// <summary>
    /// Gets child node (items) of business/data domain
    /// </summary>
    /// <param name="id">Domain id</param>
    /// <param name="containerType">Domain type</param>
    /// <param name="treeParameters">Tree parameters</param>
    /// <param name="ct">Cancellation token</param>
    /// <response code="200">Returns domain items tree.</response>
    /// <response code="400">Bad request.</response>
    /// <response code="401">Unauthorized.</response>
    [ProducesResponseType(typeof(MenuTreeDTO), StatusCodes.Status200OK)]
    [HttpPost("container-items")]
    public async Task<IActionResult> GetDomainItems(int id, ContainerType.ContainerTypeEnum containerType, [FromForm] ContainerTreeParameters treeParameters, CancellationToken ct = default)
    {
        // One endpoint serves both business and data domains, chosen by containerType.
        var containerTree = await domainsTreeService.GetContainerItemsTree(id, containerType, treeParameters, ct);
        return Ok(containerTree);
    }

    /// <summary>
    /// Gets one level of child nodes (items) of data dictionary (database folder, database)
    /// </summary>
    /// <param name="id">Folder/Database id</param>
    /// <param name="treeParameters">Tree parameters</param>
    /// <param name="ct">Cancellation token</param>
    /// <response code="200">Returns data dictionary tree details</response>
    /// <response code="401">Unauthorized.</response>
    [ProducesResponseType(typeof(MenuTreeDTO), StatusCodes.Status200OK)]
    [HttpPost("data-dictionary-child-nodes")]
    public async Task<IActionResult> GetDataDictionaryChildNodes(int id, [FromForm] TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> treeParameters, CancellationToken ct = default)
    {
        // Data dictionary and reporting child nodes share this service call and the same filter
        // enum, and differ only in the tree type.
        var dataDictionaryTree = await menusService.GetOptimizedChildNodes(id, treeParameters, MenuTreeType.DataDictionary, ct);
        return Ok(dataDictionaryTree);
    }

    /// <summary>
    /// Gets all reporting databases
    /// </summary>
    /// <response code="200">Successfully retrieved collection of all reporting databases</response>
    [ProducesResponseType(typeof(MenuNodeDTO), StatusCodes.Status200OK)]
    [HttpPost("reporting")]
    public async Task<IActionResult> GetReportingNodes([FromQuery] bool fetchEditPermission, CancellationToken cancellationToken = default)
    {
        // Same shape as the data dictionary roots call, with the reports tree type and the
        // only-with-edit flag fixed to false.
        var result = await menusService.GetRootNodes(MenuTreeType.Reporting, fetchEditPermission, false, cancellationToken);
        return Ok(result);
    }

    /// <summary>
    /// Gets one level of child nodes (items) of reporting database
    /// </summary>
    /// <param name="id">Database id</param>
    /// <param name="treeParameters">Tree parameters</param>
    /// <param name="ct">Cancellation token</param>
    /// <response code="200">Returns data dictionary tree details</response>
    /// <response code="401">Unauthorized.</response>
    [ProducesResponseType(typeof(MenuTreeDTO), StatusCodes.Status200OK)]
    [HttpPost("reporting-child-nodes")]
    public async Task<IActionResult> GetReportingChildNodes(
        int id,
        [FromForm] TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> treeParameters,
        CancellationToken ct = default)
    {
        // The reports tree reuses the data dictionary filter type for its parameters.
        var dataDictionaryTree = await menusService.GetOptimizedChildNodes(id, treeParameters, MenuTreeType.Reporting, ct);
        return Ok(dataDictionaryTree);
    }

    /// <summary>
    /// Returns term menu as a in-memory tree
    /// </summary>
    /// <returns>Hierarchical collection of Term models.</returns>
    /// <param name="ct">Cancellation token</param>
    /// <response code="200">Returns data dictionary tree menu in collection</response>
    /// <response code="401">Unauthorized.</response>
    [ProducesResponseType(typeof(IEnumerable<MenuNodeDTO>), StatusCodes.Status200OK)]
    [HttpGet("glossaries")]
    public async Task<IActionResult> GetGlossariesMenu(CancellationToken ct = default)
    {
        // Returns the whole glossary tree built in memory, not one level at a time like the roots
        // and entries endpoints below.
        var result = await menusService.GetInMemoryTree(MenuTreeType.Glossaries, ct);
        return Ok(result);
    }

    /// <summary>
    /// Returns glossary menu roots
    /// </summary>
    /// <param name="fetchEditPermission">fetch info if terms are hybrid with edit flag based on current user credentials</param>
    /// <param name="fetchOnlyWithEditPermission">fetch only glossaries with edit permission. Fetch both if false</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>List of Term models</returns>
    /// <response code="200">Returns data dictionary tree menu in collection</response>
    /// <response code="401">Unauthorized.</response>
    [ProducesResponseType(typeof(IEnumerable<MenuNodeDTO>), StatusCodes.Status200OK)]
    [HttpGet("glossary-roots")]
    public async Task<IActionResult> GetGlossaryRootsMenu([FromQuery] bool fetchEditPermission, [FromQuery] bool fetchOnlyWithEditPermission, CancellationToken cancellationToken = default)
    {
        // The only root endpoint that lets the client restrict the result to glossaries it can
        // edit.
        var result = await menusService.GetRootNodes(MenuTreeType.Glossaries, fetchEditPermission, fetchOnlyWithEditPermission, cancellationToken);
        return Ok(result);
    }

    /// <summary>
    /// Fetches glossary menu child nodes (terms and placeholders)
    /// </summary>
    /// <param name="id">Menu node id</param>
    /// <param name="isLinkingTree">Is linking tree, true if move is allowed for others than node placeholders</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>List of Term models</returns>
    /// <response code="200">Returns data dictionary tree menu in collection</response>
    /// <response code="401">Unauthorized.</response>
    [ProducesResponseType(typeof(IEnumerable<Repository.Services.Features.Menus.DTO.MenuNodeDTO>), StatusCodes.Status200OK)]
    [HttpGet("glossary-entries")]
    public async Task<IActionResult> GetGlossaryEntriesMenu(int id, [FromQuery] bool isLinkingTree, CancellationToken ct = default)
    {
        // isLinkingTree is passed on to decide which nodes may be moved; glossary and reference
        // data children share this call and differ only in tree type.
        var result = await menusService.GetInMemoryChildObjects(id, MenuTreeType.Glossaries, isLinkingTree, ct);
        return Ok(result);
    }

    /// <summary>
    /// Returns data classification tree
    /// </summary>
    /// <param name="ct">Cancellation token</param>
    /// <response code="200">Returns data dictionary tree menu in collection.</response>
    /// <response code="401">Unauthorized.</response>
    /// <response code="403">
    /// Forbidden - Occurs when user is not allowed to view selected object due one of the
    /// specified errors.
    /// </response>
    /// <response code="428">License model limitation exception.</response>
    [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
    [ProducesResponseType(typeof(IEnumerable<MenuNodeDTO>), StatusCodes.Status200OK)]
    [HttpGet("data-classification")]
    public async Task<IActionResult> GetDataClassificationMenu(CancellationToken ct = default)
    {
        var result = await menusService.GetDataClassificationTree(ct);
        return Ok(result);
    }

    /// <summary>
    /// Returns reference data roots menu
    /// </summary>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <response code="200">Returns data dictionary tree menu in collection</response>
    /// <response code="401">Unauthorized.</response>
    [ProducesResponseType(typeof(IEnumerable<MenuNodeDTO>), StatusCodes.Status200OK)]
    [HttpGet("references-data-roots")]
    public async Task<IActionResult> GetReferencesDataRootsMenu(CancellationToken cancellationToken = default)
    {
        // Reference data roots never fetch edit permission and never restrict by it; both flags
        // are fixed to false.
        var result = await menusService.GetRootNodes(MenuTreeType.ReferencesData, false, false, cancellationToken);
        return Ok(result);
    }

    /// <summary>
    /// Fetches reference data menu node child nodes
    /// </summary>
    /// <param name="id">Menu node id</param>
    /// <param name="isLinkingTree">Is linking tree, true if move is allowed for others than node placeholders</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>List of Reference Data Set models</returns>
    /// <response code="200">Returns reference data set menu hierarchical models</response>
    [ProducesResponseType(typeof(IEnumerable<MenuNodeDTO>), StatusCodes.Status200OK)]
    [HttpGet("references-data-child-nodes/{id}")]
    public async Task<IActionResult> GetReferenceDataChildrenMenu(int id, [FromQuery] bool isLinkingTree, CancellationToken ct = default)
    {
        var result = await menusService.GetInMemoryChildObjects(id, MenuTreeType.ReferencesData, isLinkingTree, ct);
        return Ok(result);
    }

    /// <summary>
    /// Returns steward hub menu tree
    /// </summary>
    /// <param name="ct">Cancellation token</param>
    /// <response code="200">Returns steward hub menu in tree.</response>
    /// <response code="400">Bad request.</response>
    /// <response code="401">Unauthorized.</response>
    /// <response code="428">License error.</response>
    [HttpGet("steward-hub")]
    [ServiceFilter(typeof(StewardHubLicenseAttribute))]
    public async Task<IActionResult> GetStewardHubMenu(CancellationToken ct = default)
    {
        var result = await stewardHubMenuTreeService.GetTree(ct);
        return Ok(result);
    }

    /// <summary>
    /// Returns steward hub menu subnode
    /// </summary>
    /// <param name="request"><see cref="GetStewardHubMenuSubnodeQuery"/></param>
    /// <param name="ct">Cancellation token</param>
    /// <response code="200">Returns steward hub menu subnodes.</response>
    /// <response code="400">Bad request.</response>
    /// <response code="401">Unauthorized.</response>
    /// <response code="428">License error.</response>
    [HttpGet("steward-hub/{stewardHubRootNode}/subnode")]
    [ServiceFilter(typeof(StewardHubLicenseAttribute))]
    public async Task<IActionResult> GetStewardHubMenuSubnode([FromQuery] GetStewardHubMenuSubnodeQuery request, CancellationToken ct = default)
    {
        var result = await stewardHubMenuTreeService.GetSubnodes(request, ct);
        return Ok(result);
    }

    /// <summary>
    /// Returns application menu
    /// </summary>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <response code="200">Returns application menu.</response>
    /// <response code="400">Bad request.</response>
    /// <response code="401">Unauthorized.</response>
    [HttpGet("application")]
    public async Task<IActionResult> GetApplicationMenu(CancellationToken cancellationToken = default)
    {
        // The only action that goes through MediatR; its result is mapped by ToActionResult with
        // 200 as the success status, so failures can yield other codes instead of a plain Ok.
        var result = await mediator.Send(new GetApplicationMenuQuery(), cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
