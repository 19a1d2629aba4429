/*
 * Lists the possible outcomes of a build. XmlSerializer writes each value under its own member
 * name, for example Success.
 */
using System;
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum BuildResultType
    {
        [XmlEnum]
        Success,
        [XmlEnum]
        Broken,
        [XmlEnum]
        StillBroken,
        [XmlEnum]
        Fixed,
        [XmlEnum]
        Exception

    }
}
