/*
 * JSON origin end of a mapping, carrying only its name.
 */
namespace Brivitro.Model.Data.Azure
{
	public class Source
	{
		[Newtonsoft.Json.JsonProperty("name")]
		public string Name { get; set; }
	}
}
