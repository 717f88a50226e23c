/*
 * Parses booleans without throwing: strings go through bool.TryParse and other objects through
 * Convert.ToBoolean.
 */
using Brivitro.Data.Base.Interfaces;
using System;

namespace Brivitro.Data.Sql.Base.Helpers
{
    public class Parsing : IParsing
    {
        public bool BoolTryParse(string value, out bool result)
        {
            return bool.TryParse(value, out result);
        }

        public bool BoolTryParse(object value, out bool result)
        {
            if (value is String)
                return bool.TryParse(value as string, out result);
            try
            {
                // A null object converts to false and returns true; a type with no boolean
                // conversion throws and ends as false.
                result = Convert.ToBoolean(value);
                return true;
            }
            catch (Exception)
            { }
            result = false;
            return false;
        }
    }
}
