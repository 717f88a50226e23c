/*
 * Declares an asynchronous lookup from a term id and a target glossary id to an array of ids.
 */
namespace Brivitro.Repository.Services.Features.Permissions.Interfaces
{
	public interface ITermGlossaryModificationAttributeService
	{
		Task<int[]> GetGlossariesId(int termId, int targetGlossaryId);
	}
}
