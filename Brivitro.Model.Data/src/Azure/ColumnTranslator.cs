/*
 * JSON model of a typed column translator; Mappings has no setter, so deserialization fills the
 * list created here.
 */
using System.Collections.Generic;

namespace Brivitro.Model.Data.Azure
{
	public class ColumnTranslator
	{
		[Newtonsoft.Json.JsonProperty("type")]
		public string Type { get; set; }

		[Newtonsoft.Json.JsonProperty("mappings")]
		public List<Mapping> Mappings { get; } = new List<Mapping>();
	}
}
