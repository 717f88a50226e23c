/*
 * Holds a reusable application error, code NOT_FOUND, for a trigger that cannot be found.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Triggers;

public static class TriggerErrors
{
	public static readonly ApplicationError notFound =
		new("NOT_FOUND", "Trigger not found.");

}
