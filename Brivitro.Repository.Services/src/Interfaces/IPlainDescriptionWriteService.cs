using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Interfaces;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces;

/// <summary>
/// Implemented by PlainDescriptionWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IPlainDescriptionWriteService : IDescriptionBaseWriteService
{
}
