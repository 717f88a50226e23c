namespace ValbeRio.Data.SsasMultidimensional.Model
{
    /// <summary>
    /// A calculated member of a cube's MDX script (CREATE MEMBER ... ASSOCIATED_MEASURE_GROUP = ...):
    /// where it stands and its expression.
    /// </summary>
    public class CalculatedMeasure
    {
        public string DatabaseName { get; set; }
        public string CubeName { get; set; }
        public string Name { get; set; }
        public string AssociatedMeasureGroup { get; set; }
        public string Expression { get; set; }
    }
}
