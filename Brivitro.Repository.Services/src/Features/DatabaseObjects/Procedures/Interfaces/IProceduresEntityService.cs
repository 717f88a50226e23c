/*
 * Declares the read contract for procedure-like objects, where most lookups pass a
 * SharedObjectTypeEnum.ObjectType alongside the id. Besides single-object reads (script, overview,
 * page data, description, containers, glossary entries), it offers parameter listings driven by a
 * SieveModel and permission checks. ProcessProceduresAsync turns a list of Procedures entities
 * into a CollectionDTO of ProcedureEntityDTO.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces
{
    public interface IProceduresEntityService : IBaseObjectService, IObjectCustomFields, INameableObjectService
    {
        Task<ScriptDTO> GetScript(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        Task<ProcedureEntityDTO> GetOverviewData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default);
        Task<ProcedureEntityDTO> GetPageData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default);
        /// <summary>
        /// GetObjectParameters and GetObjectParameterCount take only a SieveModel, so the procedure
        /// they refer to is not a separate argument.
        /// </summary>
        Task<CollectionDTO<ParameterDTO>> GetObjectParameters(SieveModel sieveModel, CancellationToken ct = default);
        Task<int> GetObjectParameterCount(SieveModel sieveModel, CancellationToken ct = default);
        /// <summary>
        /// Accepts Procedures entities already loaded, together with their object type, and returns
        /// DTOs. The element type is written with its full namespace path.
        /// </summary>
        Task<CollectionDTO<ProcedureEntityDTO>> ProcessProceduresAsync(IList<Brivitro.Repository.EntityFrameworkModel.Models.Procedures> procedures, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        /// <summary>
        /// Takes no cancellation token, like GetPermissions.
        /// </summary>
        Task<bool> HasPermission(int id, RoleActionType.RoleAction roleAction);
        Task<IEnumerable<RoleActionType.RoleAction>> GetPermissions(int id);
        Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntries(int procedureFunctionId, SharedObjectTypeEnum.ObjectType objectType, OffsetLimitFilterParameters<GlossaryEntryFiltersEnum.GlossaryEntryFilters> parameters, CancellationToken ct = default);
        Task<DescriptionDTO> GetDescription(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        Task<LinkedContainersDTO> GetContainers(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
    }
}
