/*
 * Abstract base for build-completed publishers; the subclass constructor fixes Type, and
 * XmlSerializer skips both Type and Id, so in XML only the element name identifies the publisher
 * kind.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public abstract class Publisher : IPrimaryKey
    {
        [XmlIgnore]
        [Browsable(false)]
        public Guid Id { get; private set; }

        [XmlIgnore]
        [Description("The type of publisher.")]
        [Category("Advanced")]
        public PublisherType Type { get; private set; }

        protected Publisher(PublisherType publisherType)
        {
            Type = publisherType;
            Id = Guid.NewGuid();
        }
    }
}
