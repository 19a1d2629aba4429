using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    static class XslFileKeyUtil
    {
        public static XslFileKey GetKey(string key)
        {
            // Three GUIDs joined by '#': project, e-mail publisher and file.
            var array = key.Split('#');
            return new XslFileKey(new Guid(array[0]), new Guid(array[1]), new Guid(array[2]));
        }
    }
}
