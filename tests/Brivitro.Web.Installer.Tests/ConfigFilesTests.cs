/*
 * Writes a connection string full of dollar sequences into JSON, through both
 * ConfigFilesManager.SetJsonKey and ConfigureApiAppTask.Configure, and checks that it reads back
 * unchanged.
 */
using System.Reflection;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Brivitro.Web.Installer.Tests
{
    /// <summary>Values written into the API's appsettings.json keep their dollar signs.</summary>
    public class ConfigFilesTests
    {
        private const string Json = "{\n  \"ConnectionString\": \"old\"\n}";
        /// <summary>
        /// $0, $$ and $&amp; are substitution tokens in .NET regex replacement strings, so any path
        /// that substituted them would alter the value.
        /// </summary>
        private const string Value = "Server=.;Password=a$0b$$c$&";

        [Fact]
        public void A_dollar_sequence_in_an_api_config_value_is_written_as_given()
        {
            var args = new object[] { Json, "ConnectionString", Value };
            // SetJsonKey is private and static, so it is reached by reflection. Its result is read
            // from args[0], which reflection updates when that parameter is passed by reference.
            typeof(ConfigFilesManager).GetMethod("SetJsonKey", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            Assert.Equal(Value, (string)JObject.Parse((string)args[0])["ConnectionString"]);

            var json = Json;
            ConfigureApiAppTask.Configure(ref json, "ConnectionString", Value);
            Assert.Equal(Value, (string)JObject.Parse(json)["ConnectionString"]);
        }
    }
}
