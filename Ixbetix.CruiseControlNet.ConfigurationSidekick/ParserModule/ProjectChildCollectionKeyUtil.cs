/*
 * Turns "projectId#id" into a ProjectChildCollectionKey. A key without '#' throws
 * IndexOutOfRangeException, and a part that is not Guid text throws FormatException.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    internal static class ProjectChildCollectionKeyUtil
    {
        #region Public Methods

        public static ProjectChildCollectionKey GetKey(string key)
        {
            string[] keys = key.Split(new char[] { '#' });
            return new ProjectChildCollectionKey(new Guid(keys[0]), new Guid(keys[1]));
        }

        #endregion Public Methods
    }
}
