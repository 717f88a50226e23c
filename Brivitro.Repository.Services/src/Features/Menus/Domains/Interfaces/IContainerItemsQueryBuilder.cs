using System;
using System.Linq.Expressions;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Parameters;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;

/// <summary>
/// Implemented by ContainerItemsQueryBuilder (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IContainerItemsQueryBuilder : IBaseContainerItemsQueryBuilder
{
}
