/*
 * Wraps a single script string, which is set by the constructor and can be changed later.
 */
namespace Brivitro.Repository.Services.DTO;
public class ScriptDTO
{
    public ScriptDTO(string script)
    {
        Script = script;
    }

    public string Script { get; set; }
}
