/*
 * Parses "projectId#emailId#userId" into an EmailUserKey. Fewer than three parts throw
 * IndexOutOfRangeException, and any extra parts are ignored.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    internal static class EmailUserKeyUtil
    {
        public static EmailUserKey GetKey(string key)
        {
            string[] keys = key.Split(new char[] { '#' });
            return new EmailUserKey(new Guid(keys[0]), new Guid(keys[1]), new Guid(keys[2]));
        }
    }
}
