/*
 * Reads glossary term data for display: a term's formatted description, a display name built from
 * its title, the visible lookups mapped to each term, and the procedures that mappings point to.
 * The methods do not call each other; each queries either glossaryTermsQueryService or
 * RepositoryContext directly. The two mapping-based methods first load the current user's global
 * permissions and pass them to FilterByVisibility, so their results depend on who calls them. Each
 * query is materialized before DTOs are built in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.CommonModels.Enums;
using Brivitro.CommonModels.Enums.ApiTypes;
using Brivitro.CommonModels.Extensions;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.CommonModels.Models.DocumentationHealthMeter;
using Brivitro.CommonModels.Models.Glossary;
using Brivitro.Helpers.Helpers;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.DTO.AccessToken;
using Brivitro.Repository.Services.DTO.Notification;
using Brivitro.Repository.Services.DTO.ObjectDetails.Documentation.DescriptionText;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Resources;
using Brivitro.Repository.Services.Features.GlossaryEntries.Validators;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.Features.Lookups.Builders;
using Brivitro.Repository.Services.Features.ObjectAttachments.DTO;
using Brivitro.Repository.Services.Features.Objects.DTO;
using Brivitro.Repository.Services.Features.Objects.Interfaces;
using Brivitro.Repository.Services.Features.Subscriptions.Resources.Texts;
using Brivitro.Repository.Services.Features.UploadDocumentation.Read.Validators.Rules;
using Brivitro.Repository.Services.Features.UploadDocumentation.Resources;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.DTO;
using Brivitro.Repository.Services.Models.Permissions.Management;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Helpers;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Helpers;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Brivitro.SharedExceptions.CustomRuleExceptions;
using Brivitro.SharedExceptions.DbExceptions;
using Microsoft.EntityFrameworkCore;
using Sieve.Extensions;
using TaskStatus = System.Threading.Tasks.TaskStatus;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services
{
    using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
    public partial class GlossaryEntriesService : BaseGlossaryEntriesService, IGlossaryEntriesService
    {
        public async Task<DescriptionDTO> GetDescriptionTextAsync(int objectId, CancellationToken ct)
        {
            // Projecting into a new GlossaryTerms keeps the SELECT to three columns.
            // FirstOrDefaultAsync yields null when no term has this id, so the builder below then
            // receives a null description.
            var term = await glossaryTermsQueryService
                .GetTermById(objectId)
                .Select(x => new GlossaryTerms
                {
                    Description = x.Description,
                    DescriptionPlain = x.DescriptionPlain,
                    TermId = x.TermId
                })
                .FirstOrDefaultAsync(ct);
            
            // Passing condition true makes the builder always join the formatted Description. The
            // method returns the builder's Description property rather than the builder itself.
            var descriptionPlain = new DescriptionDTOBuilder()
                .JoinDescriptionFormatted(term?.Description, condition: true).Description;
            return descriptionPlain;
        }

        public async Task<string?> GetPhysicalNameAsync(int id)
        {
            // The query is started here without awaiting it. It is awaited inside the argument
            // list below, at the point where Title is needed.
            var term = glossaryTermsQueryService.GetTermById(id).Select(x => new { x.Title }).FirstOrDefaultAsync();

            // The display name is built from the title alone. No database or schema part is
            // included, and showSchema false drops any schema prefix.
            var titleDisplayName = DisplayNameHelper.GetFeedbackLinkObjectDisplayName(termObjectType, null, null,
                    (await term).Title, showSchema: false);
            return titleDisplayName;
        }

        /// <summary>
        /// Builds a map from term id to the visible lookups mapped to that term. A term with no
        /// visible lookup mappings gets no key. An empty termIds yields an empty dictionary.
        /// </summary>
        public async Task<IDictionary<int, List<LookupDTO>>> GetCategoriesWithId(
            IEnumerable<int> termIds,
            IList<SimpleDataSourceModel> dataSources, CancellationToken cancellationToken = new CancellationToken())
        {
            CancellationToken ct = cancellationToken;
            IPermissionsFull permissions = (await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct));
            // Mappings store their target type as a string, so this key restricts the query to
            // mappings that point at lookups.
            string lookupTypeKey = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);

            // The inner join drops any mapping whose lookup is hidden from the current user by
            // FilterByVisibility. The termIds.Contains call becomes an IN filter in the database
            // query.
            var mappingsWithLookups = (
                from m in RepositoryContext.GlossaryMappings
                where m.ObjectType == lookupTypeKey && termIds.Contains(m.TermId)
                join l in RepositoryContext.Lookups.FilterByVisibility(RepositoryContext, currentUserService, permissions)
                    on m.ObjectId equals l.LookupId
                select new
                {
                    // A slim Lookups entity with only four fields is projected, together with the
                    // mapping's own description. That description later becomes the comment on
                    // each lookup.
                    TermId = m.TermId,
                    Description = m.Description,
                    Lookups = new Lookups
                    {
                        LookupId = l.LookupId,
                        DatabaseId = l.DatabaseId,
                        Name = l.Name,
                        Title = l.Title
                    }
                }
            );

            // The rows are materialized first, so the grouping and the DTO building below run in
            // memory.
            var data = (await mappingsWithLookups.ToListAsync(ct));

            // For rows (term 5, lookup A), (term 5, lookup B) and (term 7, lookup C), the result
            // is {5: [A, B], 7: [C]}. Each LookupDTO carries its mapping's Description as the
            // entry mapping comment.
            return data.GroupBy(x => x.TermId, x => new { x.Lookups, x.Description })
                .ToDictionary(x => x.Key, x =>
                    x.Select(l =>
                        new LookupDTOBuilder(l.Lookups)
                            .JoinEntryMappingComment(l.Description)
                            .Build()).ToList());
        }

        /// <summary>
        /// Every mapping's ObjectId is treated as a procedure id. The ObjectType of the mappings
        /// passed in is not checked here.
        /// </summary>
        public async Task<IEnumerable<LinkedDataAssetDTO>> GetLinkedAssetsAsync(
            IList<GlossaryMappings> glossaryMappingsQueryable, CancellationToken ct)
        {
            IPermissionsFull permissions = (await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct));
            // Only procedures visible to the current user are loaded, and only those whose
            // ProcedureId appears among the mappings' ObjectIds. The result is a single list used
            // for lookup below.
            List<Procedures> proceduresDb = await RepositoryContext.Procedures.FilterByVisibility(
                        RepositoryContext, currentUserService, permissions)
                    .Where(x => glossaryMappingsQueryable.Select(m => m.ObjectId).Contains(x.ProcedureId)).ToListAsync();
            // One DTO is produced per mapping, in the order given. A mapping whose procedure was
            // filtered out as not visible, or does not exist, still yields an entry, with a null
            // DisplayName and the mapping's own description as its comment.
            return glossaryMappingsQueryable.Select(x => new LinkedDataAssetDTO
            {
                Comment = new PlainDescriptionDTOBuilder().JoinPlainDescription(x.Description, condition: true).PlainDescription,
                DisplayName = proceduresDb.FirstOrDefault(p => p.ProcedureId == x.ObjectId)?.Name
            }).ToList();
        }
    }
}
