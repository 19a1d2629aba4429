/*
 * What a trigger does when it fires, serialized by member name. NoBuild is the zero default.
 */
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum TriggerBuildConditionType
    {
        [XmlEnum]
        NoBuild,
        [XmlEnum]
        IfModificationExists,
        [XmlEnum]
        ForceBuild
    }
}
