/*
 * Parses a key of three '#'-separated GUID strings into an AssemblyKey, keeping their order.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    static class AssemblyKeyUtil
    {
        public static AssemblyKey GetKey(string key)
        {
            var array = key.Split('#');
            return new AssemblyKey(new Guid(array[0]), new Guid(array[1]), new Guid(array[2]));
        }
    }
}
