/*
 * Reads Oracle boolean values, which arrive as numbers: "1" gives true, "0" gives false, and any
 * other text fails with result set to false.
 */
using Brivitro.Data.Base.Interfaces;

namespace Brivitro.Data.Sql.Oracle.Helpers
{
    public class Parsing : IParsing
    {
        public bool BoolTryParse(object value, out bool result)
        {
            var valueString = value.ToString();
            if (valueString == "1")
            {
                result = true;
                return true;
            }
            if (valueString == "0")
            {
                result = false;
                return true;
            }

            result = false;
            return false;
        }
    }
}
