/*
 * Declares, through the PermissionAuthorizer base's Require() builder, that
 * LinkObjectsToDomainsCommand needs the StewardHub licence functionality.
 */
using LicenseShared=Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.StewardHub.Commands.LinkObjectsToDomains
{
    public class LinkObjectsToDomainsCommandAuthorizer : PermissionAuthorizer<LinkObjectsToDomainsCommand>
    {
        /// <summary>
        /// The requirement is registered in the constructor, so every instance carries the same
        /// single condition.
        /// </summary>
        public LinkObjectsToDomainsCommandAuthorizer()
        {
            // Licence check only; domain-level edit rights are enforced by the validator.
            Require().License(LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.StewardHub);
        }
    }
}
