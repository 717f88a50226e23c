/*
 * Maps ServiceName and SID to their display labels; each call builds a new dictionary, so changes
 * made by one caller never reach another.
 */
using System.Collections.Generic;

namespace ValbeRio.Enums
{
    public static class InstanceIdentifier
    {
        public static Dictionary<InstanceIdentifierEnum, string> GetInstanceIdentifiers()
        {
            return new Dictionary<InstanceIdentifierEnum, string>
            {
                { InstanceIdentifierEnum.ServiceName  , "Service name" },
                { InstanceIdentifierEnum.SID  , "SID" }
            };
        }
    }
}
