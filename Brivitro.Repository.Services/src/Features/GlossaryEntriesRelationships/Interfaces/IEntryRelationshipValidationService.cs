/*
 * Declares validation of a relationship by source, destination and type ids.
 */
namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;

public interface IEntryRelationshipValidationService
{
    Task Validate(int sourceId, int destinationId, int typeId);
}
