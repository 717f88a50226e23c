/*
 * Holds two integer timeouts, in seconds, for generation and deletion.
 */
namespace Brivitro.Repository.Services.Settings;

public class KeywordExplorerConfiguration
{
    public int GenerationTimeoutInSeconds { get; set; }
    public int DeleteTimeoutInSeconds { get; set; }
}
