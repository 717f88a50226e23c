namespace Brivitro.Repository.Settings;

/// <summary>
/// The "Migration" section: where the repository patch scripts that ship with the API lie (none by default).
/// </summary>
public class MigrationConfiguration
{
    public string PatchScriptsPath { get; set; }
}
