/*
 * Holds the id, title, display name and type shared by information-architecture objects. It can be
 * left empty, or filled from an area link query row or from a domain entity.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using System;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;
using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;

public class BaseInformationArchitectureObjectDTO
{
    public BaseInformationArchitectureObjectDTO()
    {
    }

    public BaseInformationArchitectureObjectDTO(AreaLinksQueryModel linkModel)
    {
        // AreaId.Value throws if the row has no area id. In both mapping constructors DisplayName
        // starts equal to Title.
        Id = linkModel.AreaId!.Value;
        Title = linkModel.Title;
        DisplayName = linkModel.Title;
        Type = linkModel.Type;
    }

    public BaseInformationArchitectureObjectDTO(Domains domain)
    {
        Id = domain.DomainId;
        Title = domain.Title;
        DisplayName = domain.Title;
        Type = domain.Type;
    }

    public int Id { get; set; }
    public string DisplayName { get; set; }
    public string Title { get; set; }
    public string Type { get; set; }
}
