/*
 * Holds the single event string supplied when a system event is created.
 */
namespace Brivitro.Persistence.Features.SystemEvents.Models;

public record CreateSystemEvent(string Event)
{
    public string Event { get; init; } = Event;
}
