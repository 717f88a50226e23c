namespace Brivitro.LLMs.AIAutodocumentation.Models
{
    /// <summary>
    /// Base for anything sent for description; GetMessage gives the full prompt and
    /// GetBackupMessage a shorter fallback.
    /// </summary>
    public abstract class InputModel: IInputModel
    {
        public string Id { get; protected set; }
        public string Name { get; protected set; }

        protected InputModel() { }
        public abstract string GetMessage();
        public abstract string GetBackupMessage();
    }
}
