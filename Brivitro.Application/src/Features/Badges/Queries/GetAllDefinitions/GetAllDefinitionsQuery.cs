/*
 * Declares a member-less query, sent through the mediator query interface, whose result is a
 * collection response of badge definition DTOs.
 */
using AutoMapper;
using Brivitro.Application.Authorizers;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.Badges.Queries.GetAllDefinitions
{
    public record GetAllDefinitionsQuery : IQueryRequest<CollectionResponse<BadgeDefinitionDTO>>;
}
