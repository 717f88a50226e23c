/*
 * Pairs an object name with its schema; unlike ObjectNameSchemaId, it carries no ids.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectNameSchema
{
    public string Name { get; set; }

    public string Schema { get; set; }
}
