/*
 * Describes an item to document; its Id accompanies a successful result.
 */
namespace Brivitro.LLMs.AIAutodocumentation.Models;

public interface IInputModel
{
    string Id { get; }
    string GetMessage();
    string GetBackupMessage();
}
