/*
 * Declares a member-less mediator query whose result is an array of badge definitions, each
 * carrying a link count.
 */
using AutoMapper;
using Brivitro.Application.Authorizers;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Badges.Models;

namespace Brivitro.Application.Features.Badges.Queries.GetAllDefinitionsWithLinkCount;

public record GetAllDefinitionsWithLinkCountQuery : IQueryRequest<BadgeDefinitionWithCountDTO[]>;
