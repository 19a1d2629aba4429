/*
 * Build states that can trigger a notification, written to XML by member name. Always is the zero
 * default.
 */
using System;
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum NotificationType
    {
        [XmlEnum]
        Always,
        [XmlEnum]
        Change,
        [XmlEnum]
        Failed,
        [XmlEnum]
        Success,
        [XmlEnum]
        Fixed,
        [XmlEnum]
        Exception
    }
}
