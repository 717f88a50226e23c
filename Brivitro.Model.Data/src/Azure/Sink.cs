/*
 * JSON target end of a mapping, carrying only its name.
 */
namespace Brivitro.Model.Data.Azure
{
	public class Sink
	{
		[Newtonsoft.Json.JsonProperty("name")]
		public string Name { get; set; }
	}
}
