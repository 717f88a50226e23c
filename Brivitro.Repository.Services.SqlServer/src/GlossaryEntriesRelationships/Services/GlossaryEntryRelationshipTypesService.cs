/*
 * Turns the relationship type table into DTOs in forward and reverse direction. With reversed
 * null, each type yields a forward DTO and, unless it is symmetrical, a reversed one as well. For
 * example, one symmetrical and one directed type give three DTOs. With reversed set, each type
 * yields one DTO in that direction. The list is sorted by Sort and then by IsReversed.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntriesRelationships.Services
{
    public class GlossaryEntryRelationshipTypesService : BaseService, IGlossaryEntryRelationshipTypesService
    {
        public GlossaryEntryRelationshipTypesService(RepositoryDbContext repositoryContext)
            : base(repositoryContext)
        {
        }

        public async Task<IEnumerable<GlossaryEntryRelationshipTypeDTO>> GetObjectsAsync(bool? reversed = null)
        {
            // The whole table is loaded into memory, and the rest of the work runs as LINQ to
            // Objects.
            List<EntityFrameworkModel.Models.GlossaryTermRelationshipTypes> types = await RepositoryContext.GlossaryTermRelationshipTypes.ToListAsync();

            var result = new List<GlossaryEntryRelationshipTypeDTO>();

            if (reversed == null)
            {
                foreach (var type in types)
                {
                    result.Add(new GlossaryEntryRelationshipTypeDTOBuilder().Build(type, false));
                    if (!type.IsSymmetrical)
                    {
                        result.Add(new GlossaryEntryRelationshipTypeDTOBuilder().Build(type, isReversed: true));
                    }
                }
            }
            else
            {
                foreach (var type in types)
                {
                    result.Add(new GlossaryEntryRelationshipTypeDTOBuilder().Build(type, reversed.Value));
                }
            }

            // False orders before true, so a forward DTO comes before its reversed twin with the
            // same Sort. The ordering is deferred and runs when the caller enumerates the result.
            var resultWithSwitched = result.OrderBy(t => t.Sort).ThenBy(t => t.IsReversed);

            return resultWithSwitched;
        }
    }
}
