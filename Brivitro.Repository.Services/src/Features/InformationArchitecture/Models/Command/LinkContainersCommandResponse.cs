/*
 * Returns the container links that a link-containers command was not permitted to link or unlink.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command
{
    public class LinkContainersCommandResponse
    {
        public IEnumerable<ContainerLink> NotPermittedContainersToLink { get; init; }

        public IEnumerable<ContainerLink> NotPermittedContainersToUnlink { get; init; }
    }
}
