/*
 * JSON pair of a named source and a named sink within the mappings.
 */
namespace Brivitro.Model.Data.Azure
{
    public class Mapping
    {
		[Newtonsoft.Json.JsonProperty("source")]
		public Source Source { get; set; }

		[Newtonsoft.Json.JsonProperty("sink")]
		public Sink Sink { get; set; }
	}
}
