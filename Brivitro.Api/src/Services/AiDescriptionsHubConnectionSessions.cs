/*
 * Keeps one cancellation source per connection id so running work for a connection can be stopped.
 * Add cancels and disposes any earlier source for the same id before it stores a fresh one.
 */
namespace Brivitro.Api.Services;

public class AiDescriptionsHubConnectionSessions
{
    private readonly Dictionary<string, CancellationTokenSource> sessions = new();

    public CancellationToken GetCancellationToken(string connectionId)
    {
        // An unknown id gets default, a token that never cancels.
        return sessions.TryGetValue(connectionId, out var cts) == false
            ? default
            : cts.Token;
    }

    public void Add(string connectionId)
    {
        Cancel(connectionId);

        sessions.TryAdd(connectionId, new CancellationTokenSource());
    }

    public void Cancel(string connectionId)
    {
        if (string.IsNullOrEmpty(connectionId)
            || sessions.TryGetValue(connectionId, out var value) == false)
        {
            return;
        }

        value.Cancel();
        value.Dispose();

        sessions.Remove(connectionId);
    }
}
