/*
 * Priority levels, each serialized to XML by its member name. Normal is the zero value and
 * therefore the default.
 */
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum PriorityType
    {
        [XmlEnum]
        Normal,
        [XmlEnum]
        Idle,
        [XmlEnum]
        High,
        [XmlEnum]
        RealTime,
        [XmlEnum]
        BelowNormal,
        [XmlEnum]
        AboveNormal
    }
}
