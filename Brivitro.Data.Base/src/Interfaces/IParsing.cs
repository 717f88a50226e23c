/*
 * Converts an arbitrary object to bool in TryParse style, with the result returned through an out
 * parameter.
 */
namespace Brivitro.Data.Base.Interfaces;

public interface IParsing
{
    bool BoolTryParse(object value, out bool result);
}
