/*
 * Pairs a build result state with the email subject text for it; both are attributes of the
 * element, and the text may contain variable placeholders that this class stores without
 * expanding.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class Subject : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [Category("Basic")]
        [Description("A build result state, see below for the possible values.")]
        [XmlAttribute("buildResult")]
        public BuildResultType BuildResultType { get; set; }

        [Description("The value of the subject line, the text to be used for the subject. This may contain variables, see below. \r\n[${CCNetProject}] build successfully! \r\n[${CCNetProject}] ${CCNetBuildDate} broken by ${CCNetFailureUsers}! \r\n[${CCNetProject}] still broken, it isn't fixed! \r\n[${CCNetProject}] issue is already fixed! \r\n[${CCNetProject}] occur exception, please check the TFS.")]
        [Category("Basic")]
        [XmlAttribute("value")]
        public string Value { get; set; }

        /// <summary>
        /// Only Id is set here, so BuildResultType starts at its enum default and Value stays null,
        /// which leaves the value attribute out.
        /// </summary>
        public Subject()
        {
            Id = Guid.NewGuid();
        }
    }
}
