using Brivitro.SalesforceConnector;
using Xunit;

namespace Brivitro.Data.Tests
{
    public class SalesforceRegionTests
    {
        /// <summary>
        /// The region is read from the name the instance's host resolves to (no outside name resolves here):
        /// localhost resolves to itself, which carries no region.
        /// </summary>
        [Fact]
        public void InstanceUrl_ResolvesItsHostAndGivesNoRegionForANameWithoutOne()
        {
            Assert.Equal(string.Empty, SalesforceRegionLookup.InstanceUrlToRegion("https://localhost/services/data"));
        }
    }
}
