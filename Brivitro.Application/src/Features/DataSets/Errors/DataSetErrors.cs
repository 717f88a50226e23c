/*
 * Error values for data set features, used by both validators and handlers.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.DataSets.Errors;

public static class DataSetErrors
{
	public static readonly ApplicationError notFound = new("NOT_FOUND", "Data set not found.");
}
