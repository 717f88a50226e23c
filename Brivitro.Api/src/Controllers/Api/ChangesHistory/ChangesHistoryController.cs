/*
 * Serves the change history of an object over HTTP: a filtered list, its count, and the rich
 * description of a single entry. The list and count actions copy their query-string values into a
 * ChangesHistoryParameters object and hand it to IChangesHistoryService. The third action looks up
 * one entry by its id.
 */
using Brivitro.Api.Attributes.HistoryView;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.ChangesHistory.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using System.Threading.Tasks;
using Brivitro.Repository.Services.DTO;
using Microsoft.Extensions.Caching.Memory;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Api.Controllers.Api.ChangesHistory
{
    [Authorize]
    [Route("api/[controller]")]
    public class ChangesHistoryController : Base.ControllerBase
    {
        private readonly IChangesHistoryService service;
        
        public ChangesHistoryController(IChangesHistoryService changesHistoryService)
        {
            service = changesHistoryService;
        }

        /// <summary>
        /// ServiceFilter resolves HistoryViewPermissionAttribute from dependency injection, so it
        /// must be registered as a service or the request fails when the filter is created.
        /// </summary>
        [ServiceFilter(typeof(HistoryViewPermissionAttribute))]
        [HttpGet("")]
        public async Task<IActionResult> GetChangesHistory([FromQuery]string objectClass,
            [FromQuery] int id, 
            [FromQuery] string fieldName, 
            [FromQuery] bool isPlainDescription, 
            [FromQuery, Required]SieveModel sieveModel,
            CancellationToken cancellationToken)
        {
            var parameters = new ChangesHistoryParameters { ObjectType = objectClass, ObjectId = id, FieldName = fieldName, IsPlainDescription = isPlainDescription, SieveModel = sieveModel };

            CollectionDTO<Repository.Services.Features.ChangesHistory.DTO.ChangesHistoryDTO> model = await service.GetChangesHistoryAsync(parameters, cancellationToken);
            
            return Ok(model);
        }

        [ServiceFilter(typeof(HistoryViewPermissionAttribute))]
        [HttpGet("count")]
        public async Task<IActionResult> GetChangesHistoryCount([FromQuery]string objectClass, [FromQuery] int id, [FromQuery] string fieldName, [FromQuery] bool isPlainDescription, CancellationToken ct = default)
        {
            // Unlike the list action, SieveModel is left unset here, so the count gets no sorting
            // or paging input.
            var parameters = new ChangesHistoryParameters { ObjectType = objectClass, ObjectId = id, FieldName = fieldName, IsPlainDescription = isPlainDescription };

            int count = await service.GetChangesHistoryCount(parameters, ct);

            return Ok(count);
        }

        /// <summary>
        /// This action has no HistoryViewPermissionAttribute filter, so only the class-level
        /// [Authorize] applies.
        /// </summary>
        [HttpGet("value/{id}")]
        public async Task<IActionResult> GetChangesHistoryValue(int id, CancellationToken cancellationToken)
        {
            DescriptionDTO model = await service.GetChangesHistoryRichDescription(id, cancellationToken);

            // The description goes back through the base class's OkWithSanitization instead of
            // plain Ok.
            return OkWithSanitization(model);
        }
    }
}
