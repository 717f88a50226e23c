/*
 * Carries a request to set a link's importance flag. The domain type and object type arrive as
 * strings, and the enum views are parsed from them on each read.
 */
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Shared.Enums;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;

public class MarkLinkImportantCommand
{
    public int Id { get; init; }
    public string DomainType { get; init; }
    public DomainType.DomainTypeEnum DomainTypeEnum => CommonModels.Models.Features.Domains.DomainType.StringToType(DomainType);
    public int ObjectId { get; init; }
    public string ObjectType { get; init; }
    /// <summary>
    /// Value throws when the string is not a known object type; Validate reports that same case as
    /// a ValidationException instead.
    /// </summary>
    public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType).Value;
    public bool IsImportant { get; init; }

    public void Validate()
    {
        if (SharedObjectTypeEnum.StringToType(ObjectType) == null)
        {
            throw new ValidationException("Not supported objectclass: " + ObjectType);
        }

        CommonModels.Models.Features.Domains.DomainType.StringToType(DomainType);
    }
}
