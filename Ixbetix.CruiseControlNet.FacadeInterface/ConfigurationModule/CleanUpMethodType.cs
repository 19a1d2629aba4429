/*
 * Names the ways build artifacts are cleaned up. Each value is written to XML as its member name.
 */
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum CleanUpMethodType
    {
        [XmlEnum]
        KeepLastXBuilds,
        [XmlEnum]
        DeleteBuildsOlderThanXDays,
        [XmlEnum]
        KeepMaximumXHistoryDataEntries,
        [XmlEnum]
        DeleteSubDirsOlderThanXDays,
        [XmlEnum]
        KeepLastXSubDirs
    }
}
