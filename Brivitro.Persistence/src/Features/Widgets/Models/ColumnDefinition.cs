/*
 * Immutable pairing of a column name with its normalized data type.
 */
namespace Brivitro.Persistence.Features.Widgets.Models;

public record ColumnDefinition(string Name, DataTypeEnum Type);
