namespace Brivitro.DBTConnector.ParserModels
{
    /// <summary>
    /// Names a test; Manifest filters tests by this name.
    /// </summary>
    public class TestMetadataModel
    {
        public string Name { get; set; }
        public KwargsModel Kwargs { get; set; }
    }
}
