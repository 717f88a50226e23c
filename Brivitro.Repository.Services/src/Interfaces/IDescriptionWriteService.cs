using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Tools;
using System.Text.Json;
using System.Threading.Tasks;
using System;

namespace Brivitro.Repository.Services.Interfaces;

/// <summary>
/// Implemented by DescriptionWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IDescriptionWriteService : IDescriptionBaseWriteService
{
}
