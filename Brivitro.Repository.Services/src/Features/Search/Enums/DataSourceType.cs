/*
 * Enumerates three data source kinds with default numbering: Database is 0, Glossary is 1 and
 * Reporting is 2.
 */
namespace Brivitro.Repository.Services.Features.Search.Enums;

public enum DataSourceType
{
    Database,
    Glossary,
    Reporting
}
