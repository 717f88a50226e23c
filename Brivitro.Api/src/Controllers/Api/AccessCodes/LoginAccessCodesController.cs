/*
 * An anonymous endpoint that asks ILoginAccessCodesService to generate a login access code for an
 * email address. It passes along the SAML2 client URL, which is read from options when the
 * controller is constructed.
 */
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Settings;
using Brivitro.Repository.Services.Features.AccessCode.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace Brivitro.Api.Controllers.Api.AccessCodes
{
    [ApiController]
    [Route("api/[controller]")]
    [AllowAnonymous]
    public class LoginAccessCodesController : Controller
    {
        private readonly ILoginAccessCodesService service;
        private readonly Saml2Client samlClient;

        public LoginAccessCodesController(ILoginAccessCodesService service,
            IOptions<Saml2Client> options)
        {
            this.service = service;
            this.samlClient = options.Value;
        }

        /// <summary>
        /// An address that fails the EmailAddress check gets an automatic 400 from [ApiController].
        /// A successful call returns an empty 200, so the code itself is never in the response.
        /// </summary>
        [HttpPost("generate")]
        public async Task<IActionResult> GenerateCode([FromForm][EmailAddress] string email, CancellationToken ct = default)
        {
            await this.service.GenerateCode(email, samlClient.ClientUrl,  ct);

            return Ok();
        }
    }
}
