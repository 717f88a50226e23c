/*
 * Declares trigger reads on top of IObjectCustomFields. It returns one trigger by id as an object,
 * page data or script, SieveModel-driven lists with a matching count, feedback with feedback
 * counts, and permission checks. ProcessTriggers turns a list of Triggers entities into TriggerDTO
 * items.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Interfaces
{
	public interface ITriggersService : IObjectCustomFields
    {
		/// <summary>
		/// GetObject and GetPageData share the same id-only signature and both return a TriggerDTO.
		/// </summary>
		Task<TriggerDTO> GetObject(int id, CancellationToken ct = default);
		Task<TriggerDTO> GetPageData(int id, CancellationToken ct = default);
		Task<CollectionDTO<TriggerDTO>> GetTriggers(SieveModel sieveModel, CancellationToken ct = default);
		Task<int> GetTriggerCount(SieveModel sieveModel, CancellationToken ct = default);
		Task<ScriptDTO> GetScript(int id, CancellationToken ct = default);
		Task<CollectionDTO<TriggerDTO>> ProcessTriggers(IList<Brivitro.Repository.EntityFrameworkModel.Models.Triggers> triggers, CancellationToken ct = default);
		/// <summary>
		/// Unlike in the column service, feedback here is addressed by object id only, with no
		/// object class string.
		/// </summary>
		Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
		Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
		/// <summary>
		/// Neither permission method takes a cancellation token.
		/// </summary>
		Task<bool> HasPermission(int id, RoleActionType.RoleAction roleAction);
		Task<IEnumerable<RoleActionType.RoleAction>> GetPermissions(int id);
    }
}
