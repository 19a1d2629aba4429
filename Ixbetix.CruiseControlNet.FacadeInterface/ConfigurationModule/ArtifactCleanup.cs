/*
 * Configures an artifact-cleanup publisher with a description, a cleanup method and a numeric
 * value for that method, each written as a child element when serialized.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class ArtifactCleanup : Publisher
    {
        [Description("Description used for the visualisation of the buildstage, if left empty the process name will be shown.")]
        [Category("Basic")]
        [XmlElement("description")]
        public string Description { get; set; }

        [Description("Defines the procedure to use for cleaning up the artifact folder.")]
        [Category("Basic")]
        [XmlElement("cleanUpMethod")]
        public CleanUpMethodType CleanUpMethodType { get; set; }

        [Description("Defines the value for the cleanup procedure.")]
        [Category("Basic")]
        [XmlElement("cleanUpValue")]
        public int CleanUpValue { get; set; }

        /// <summary>
        /// Passes PublisherType.ArtifactCleanup to the base so Type is set even after loading from
        /// XML, since Type itself is never read from XML.
        /// </summary>
        public ArtifactCleanup()
            : base(PublisherType.ArtifactCleanup)
        {
        }
    }
}
