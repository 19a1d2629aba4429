/*
 * Splits a key on '#' and builds an EmailGroupKey from its first three parts as GUIDs; fewer parts
 * throw IndexOutOfRangeException.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    static class EmailGroupKeyUtil
    {
        public static EmailGroupKey GetKey(string key)
        {
            var array = key.Split('#');
            return new EmailGroupKey(new Guid(array[0]), new Guid(array[1]), new Guid(array[2]));
        }
    }
}
