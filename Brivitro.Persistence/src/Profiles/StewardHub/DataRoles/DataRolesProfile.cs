/*
 * Registers an AutoMapper map from TermSuggestionModel to TermSuggestionDTO, which copies
 * properties whose names match.
 */
using AutoMapper;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Persistence.Profiles.StewardHub.DataRoles;

public class DataRolesProfile: Profile
{
    public DataRolesProfile()
    {
        CreateMap<TermSuggestionModel, TermSuggestionDTO>();
    }
}
