using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;

public class LinkContainersCommand
{
    public int ObjectId { get; init; }
    public string ObjectType { get; init; }

    public IEnumerable<ContainerLink> ContainersToLink { get; init; }

    public IEnumerable<ContainerLink> ContainersToUnlink { get; init; }

    /// <summary>
    ///     If ObjectType is object type 62 (Report), it is changed to object type 1 (Database),
    ///     because we do not create link between domain and Report
    /// </summary>
    public string ObjectTypeWithReportingAsDatabase => MapReportingToDatabase();

    /// <summary>
    /// Only the Report type string is swapped, and every other value passes through unchanged. The
    /// comparison is exact and case-sensitive.
    /// </summary>
    private string MapReportingToDatabase()
    {
        if (ObjectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report))
        {
            return SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);
        }

        return ObjectType;
    }
}
