/*
 * Splits a node key at '#' into permission id and user id. Each part must be Guid text, and parts
 * after the second are ignored.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    internal static class InternalRolePermissonSecurityUserKeyUtil
    {
        public static InternalRolePermissonSecurityUserKey GetKey(string key)
        {
            string[] keys = key.Split(new char[] { '#' });
            return new InternalRolePermissonSecurityUserKey(new Guid(keys[0]), new Guid(keys[1]));
        }
    }
}
