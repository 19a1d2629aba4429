/*
 * Source control systems, written to XML in lower case, for example SVN as svn.
 */
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum SourceControlType
    {
        [XmlEnum("vsts")]
        VSTS,
        [XmlEnum("vss")]
        VSS,
        [XmlEnum("svn")]
        SVN
    }
}
