/*
 * Models one script step for the repository creator control. Each step can be tagged with the
 * repository version it belongs to, and flagged when it is the final upgrade step for that
 * version.
 */
using Brivitro.RepositoryCreator.Data;
using ValbeRio.UserControls.LoginForm;
using System.Diagnostics;
using System.Windows.Forms;

namespace ValbeRio.RepositoryCreator
{
    public partial class RepositoryCreatorControl : UserControls.Base.BaseUserControl
    {
        public delegate void TextChangedDelegate(string text);

        [DebuggerDisplay("{Script}")]
        class Instruction
        {
            public RepositoryVersion RepositoryVersion { get; set; }
            public string Script { get; set; }
            public bool IsLastUpgradeInstructionForVersion { get; set; }

            public Instruction(string script)
            {
                Script = script;
            }

            /// <summary>
            /// Chains to the script-only constructor, so the last-upgrade flag stays false until it
            /// is set.
            /// </summary>
            public Instruction(string script, RepositoryVersion repositoryVersion) : this(script)
            {
                this.RepositoryVersion = repositoryVersion;
            }
        }
    }
}
