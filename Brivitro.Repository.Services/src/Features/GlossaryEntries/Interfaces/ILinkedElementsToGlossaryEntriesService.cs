using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.GlossaryEntries;
using Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Persistence.Common.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Extensions;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;

/// <summary>
/// Implemented by LinkedElementsToGlossaryEntriesService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface ILinkedElementsToGlossaryEntriesService : IBaseGlossaryEntriesService
{
}
