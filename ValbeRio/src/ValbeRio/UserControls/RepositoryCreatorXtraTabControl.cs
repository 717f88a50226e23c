using DevExpress.XtraTab;

namespace ValbeRio.UserControls
{
    /// <summary>
    /// The repository creator's page control: a tab control whose pages are turned from code.
    /// </summary>
    public class RepositoryCreatorXtraTabControl : XtraTabControl
    {
    }

    /// <summary>
    /// A repository creator page with the caption and sub-caption (markup with links) that the step shows above it.
    /// </summary>
    public class RepositoryCreatorXtraTabPage : XtraTabPage
    {
        public string CaptionText { get; set; }

        public string SubCaptionText { get; set; }
    }
}
