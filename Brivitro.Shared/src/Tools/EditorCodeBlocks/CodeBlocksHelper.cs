/*
 * Marker strings that delimit code blocks in editor text: a start and end marker, a placeholder
 * prefix, and an optional language tag written right after the start marker.
 */
namespace Brivitro.Shared.Tools.EditorCodeBlocks
{
    public class CodeBlocksHelper
    {
        public const string CODE_BLOCK_START = "<#BRIVITRO_CODE_BLOCK_START#>";
        public const string CODE_BLOCK_END = "<#BRIVITRO_CODE_BLOCK_END#>";

        public const string CODE_BLOCK_PLACEHOLDER_PREFIX = "BRIVITRO_CODE_BLOCK_PLACEHOLDER_";
        
        public const string CODE_BLOCK_LANG_START = "<#BRIVITRO_CODE_BLOCK_LANGUAGE=";
        public const string CODE_BLOCK_TAG_END = "#>";

        /// <summary>
        /// Group 1 captures the language name lazily, up to the first "#&gt;".
        /// </summary>
        public const string CODE_BLOCK_LANG_REGEX = "<#BRIVITRO_CODE_BLOCK_LANGUAGE=(.*?)#>";
        /// <summary>
        /// Matches the start marker optionally followed by a language tag; group 2 holds the
        /// language, or is empty when no tag follows.
        /// </summary>
        public const string CODE_BLOCK_START_WITH_POSSIBLE_LANG_PATTERN = $"{CODE_BLOCK_START}({CODE_BLOCK_LANG_START}(.*?){CODE_BLOCK_TAG_END})?";
    }
}
