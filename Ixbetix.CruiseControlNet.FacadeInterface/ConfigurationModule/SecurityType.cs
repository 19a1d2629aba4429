/*
 * Project security modes, written to XML as camel-case names such as nullProjectSecurity instead
 * of the member names.
 */
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum SecurityType
    {
        [XmlEnum("defaultProjectSecurity")]
        DefaultProjectSecurity,
        [XmlEnum("inheritedProjectSecurity")]
        InheritedProjectSecurity,
        [XmlEnum("nullProjectSecurity")]
        NullProjectSecurity
    }
}
