/*
 * Decides whether to show a schema. A non-null override wins, then the base setting, then false,
 * and a true context setting forces true.
 */
namespace Brivitro.Application.Common.Tools;

public static class ShowSchemaService
{
    public static bool GetShowSchema(bool? showSchema, bool? overridenShowSchema)
    {
        return overridenShowSchema ?? showSchema ?? false;
    }

    public static bool GetContextShowSchema(bool? showSchema, bool? overridenShowSchema, bool contextShowSchema)
    {
        return contextShowSchema || GetShowSchema(showSchema, overridenShowSchema);
    }
}
