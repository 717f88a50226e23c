/*
 * Maps unique-constraint entities to key DTOs by handing each one to a new KeyDTOBuilder and
 * passing the join flags through.
 */
using Brivitro.Repository.Services.JoinDefinitions;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Keys.Extensions
{
	public static class KeyDTOExtensions
	{
		/// <summary>
		/// Only this list version passes custom field definitions to the builder. Select is
		/// deferred, so each entity is built only when the result is enumerated.
		/// </summary>
		public static IEnumerable<DTO.KeyDTO> SelectDTO(this IEnumerable<EntityFrameworkModel.Models.UniqueConstraints> source, IEnumerable<EntityFrameworkModel.Models.CustomFields> customFieldsDefinitions, KeysJoinsEnum.KeysJoins[] join = null)
		{
			return source.Select(x => new Builders.KeyDTOBuilder().Build(x, customFieldsDefinitions, join));
		}

		public static DTO.KeyDTO SelectDTO(this EntityFrameworkModel.Models.UniqueConstraints source, KeysJoinsEnum.KeysJoins[] join = null)
		{
			return new Builders.KeyDTOBuilder().Build(source, join);
		}
	}
}
