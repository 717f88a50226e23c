/*
 * Shared error values for data-quality features, each an ApplicationError built from a code and a
 * description; two of them use the same NOT_SUPPORTED code with different texts.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.DataQuality._Errors;

public static class DataQualityErrors
{
	public static readonly ApplicationError notSupported = new("NOT_SUPPORTED", "Database not supported.");

	public static readonly ApplicationError assetsNotSupported = new("NOT_SUPPORTED", "No assets supported.");
}

public static class DataQualityInstanceErrors
{
	public static readonly ApplicationError notFound = new("NOT_FOUND", "Instance not found.");
}
