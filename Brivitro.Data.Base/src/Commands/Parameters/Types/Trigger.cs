namespace Brivitro.Data.Base.Commands.Parameters.Types {
    /// <summary>
    /// A trigger with a title and description that carries custom fields through its base class.
    /// </summary>
    public class Trigger : BaseWithCustomFields {
        public int TriggerId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Each instance holds the fixed text "TRIGGER".
        /// </summary>
        public readonly string ObjectType = "TRIGGER";
    }
}
