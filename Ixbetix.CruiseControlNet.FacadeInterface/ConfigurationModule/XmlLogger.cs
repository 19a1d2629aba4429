/*
 * Publisher with no settings of its own; it serializes as an empty xmllogger element.
 */
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class XmlLogger : Publisher
    {
        public XmlLogger()
            : base(PublisherType.XmlLogger)
        {
        }
    }
}
