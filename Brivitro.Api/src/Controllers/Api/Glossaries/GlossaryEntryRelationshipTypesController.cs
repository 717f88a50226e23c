/*
 * Exposes one authenticated read endpoint that lists glossary entry relationship types, forwarding
 * the optional reversed query flag to the injected service and returning whatever it yields as a
 * 200 response.
 */
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Glossaries
{
    [ApiController]
    [Route("api/glossary-entry-relationship-types")]
    [Authorize]
    public class GlossaryEntryRelationshipTypesController : ControllerBase
    {
        private readonly IGlossaryEntryRelationshipTypesService glossaryEntryRelationshipTypesService;

        public GlossaryEntryRelationshipTypesController(IGlossaryEntryRelationshipTypesService glossaryEntryRelationshipTypesService)
        {
            this.glossaryEntryRelationshipTypesService = glossaryEntryRelationshipTypesService;
        }

        /// <summary>
        /// Derived controllers can override Get and reach the same service through this protected
        /// property.
        /// </summary>
        protected IGlossaryEntryRelationshipTypesService Service => glossaryEntryRelationshipTypesService;

        [HttpGet]
        [ProducesResponseType(typeof(IEnumerable<Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO.GlossaryEntryRelationshipTypeDTO>), 200)]
        public virtual async Task<IActionResult> Get([FromQuery] bool? reversed)
        {
            // When reversed is absent from the query string it binds as null and is passed on
            // unchanged, leaving the service to decide the default.
            var objects = await Service.GetObjectsAsync(reversed);

            return Ok(objects);
        }
    }
}
