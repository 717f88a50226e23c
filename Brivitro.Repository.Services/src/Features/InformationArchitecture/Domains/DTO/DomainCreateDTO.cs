/*
 * Carries the input for creating a domain: a required type and a required name of at most 80
 * characters.
 */
using Brivitro.CommonModels.Models.Features.Domains;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;

public class DomainCreateDTO
{
    [Required]
    public DomainType.DomainTypeEnum Type { get; init; }
    [Required]
    [StringLength(80)]
    public string Name { get; init; }
}
