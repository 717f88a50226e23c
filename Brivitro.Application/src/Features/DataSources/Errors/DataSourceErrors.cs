/*
 * Holds the shared errors for data source features, each pairing a stable code with a readable
 * description that handlers and validators return or cite.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.DataSources.Errors
{
    public static class DataSourceErrors
    {
        public static readonly ApplicationError notFound =
            new("NOT_FOUND",
                "Data source not found.");
        public static readonly ApplicationError customFieldDefinitionNotMatched = 
            new("CUSTOM_FIELD_DEFINITION_NOT_MATCHED", 
                "There is no matching definition to specified custom fields.");
    }
}
