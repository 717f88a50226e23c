using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;

public class LinkObjectsCommand
{
    public int Id { get; init; }
    public string DomainType { get; init; }

    /// <summary>
    /// Defaults to an empty list, so an omitted list means nothing to link instead of a null.
    /// </summary>
    public IEnumerable<ContainerLink> ObjectsToLink { get; init; } = Enumerable.Empty<ContainerLink>();

    /// <summary>
    ///     In ObjectsToLink and ObjectsToUnlink lists, if object type 62 (Report) is included, it is changed to object type 1 (Database),
    ///     because we do not create link between domain and Report
    /// </summary>
    public ICollection<ContainerLink> ObjectsToLinkWithReportingAsDatabase => ObjectsToLink.Select(link => MapReportingToDatabase(link)).ToList();

    public IEnumerable<ContainerLink> ObjectsToUnlink { get; init; } = Enumerable.Empty<ContainerLink>();

    /// <summary>
    ///     In ObjectsToLink and ObjectsToUnlink lists, if object type 62 (Report) is included, it is changed to object type 1 (Database),
    ///     because we do not create link between domain and Report
    /// </summary>
    public ICollection<ContainerLink> ObjectsToUnlinkWithReportingAsDatabase => ObjectsToUnlink.Select(link => MapReportingToDatabase(link)).ToList();

    /// <summary>
    /// Changes the object it is given and returns the same instance rather than a copy.
    /// </summary>
    private static ContainerLink MapReportingToDatabase(ContainerLink link)
    {
        if (link.ObjectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report))
        {
            link.ObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);
        }

        return link;
    }
}
