/*
 * Builds a SubjectKey from the first three '#'-separated parts of a key, each parsed as a GUID.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    static class SubjectKeyUtil
    {
        public static SubjectKey GetKey(string key)
        {
            var array = key.Split('#');
            return new SubjectKey(new Guid(array[0]), new Guid(array[1]), new Guid(array[2]));
        }
    }
}
