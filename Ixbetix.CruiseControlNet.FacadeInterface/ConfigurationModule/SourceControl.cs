/*
 * Holds a project's source control settings, covering TFS-style fields (server, project, domain,
 * workspace, codepage) and svn-style ones (trunkUrl, executable). The type attribute says which
 * kind the block is, but this class does not check which fields suit that type. Text settings are
 * plain strings written only when non-null. The codepage is nullable so it can be left out
 * entirely.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class SourceControl : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [Category("Basic")]
        [Description("The type of sourcecontrol.")]
        [XmlAttribute("type")]
        public SourceControlType Type { get; set; }
        
        [Category("Basic")]
        [Description("Username that should be used. Domain cannot be placed here, rather in domain property.")]
        [XmlElement("username")]
        public string UserName { get; set; }
        
        /// <summary>
        /// Stored and serialized as given: the element text is exactly this string.
        /// </summary>
        [Category("Basic")]
        [Description("The password in clear text of the domain user to be used.")]
        [XmlElement("password")]
        public string Password { get; set; }

        [Category("Basic")]
        [Description("The name or URL of the team foundation server. For example http://vstsb2:8080 or vstsb2 if it has already been registered on the machine.")]
        [XmlElement("server")]
        public string Server { get; set; }

        [Category("Basic")]
        [Description("The path to the project in source control, for example $\\VSTSPlugins")]
        [XmlElement("project")]
        public string Project { get; set; }

        [Category("Basic")]
        [Description("The domain of the user to be used.")]
        [XmlElement("domain")]
        public string Domain { get; set; }

        [Category("Basic")]
        [Description("The working directory to use.")]
        [XmlElement("workingDirectory")]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.FileLocationEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public string WorkingDirectory { get; set; }

        /// <summary>
        /// A string rather than a bool, so any text such as true or false is written unchanged, and
        /// a null value omits the element, leaving the workspace in place per the description.
        /// </summary>
        [Category("Basic")]
        [Description("Flag indicating if workspace should be deleted every time or if it should be left (the default). Leaving the workspace will mean that subsequent gets will only need to transfer the modified files, improving performance considerably.")]
        [XmlElement("deleteWorkspace")]
        public string DeleteWorkspace { get; set; }

        [Category("Basic")]
        [Description("Whether to automatically get the source.")]
        [XmlElement("autoGetSource")]
        public string AutoGetSource { get; set; }

        [Category("Basic")]
        [Description("Whether to do a clean copy.")]
        [XmlElement("cleanCopy")]
        public string CleanCopy { get; set; }

        /// <summary>
        /// Nullable so an unset codepage differs from 0; for example 936 writes a codepage element
        /// containing 936, while null writes nothing because CodepageSpecified is false.
        /// </summary>
        [Category("Basic")]
        [Description("Encoding Code page to use for communicating with TFS, Empty String, will default to UTF-8 encoding. Note: Encoding for simplified Chinese 936 will resolve Chinese langurage CruiseControl.NET String was not recognized as a valid DateTime（VstsHistoryParser.ParseChangeSet）issue.")]
        [XmlElement("codepage")]
        public int? Codepage { get; set; }

        /// <summary>
        /// Gets a value indicating whether the Codepage has been assigned.
        /// This property is for the <see cref="System.Xml.Serialization.XmlSerializer"/>.
        /// </summary>
        /// <value>
        /// <c>true</c> if the Codepage has been assigned; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        [Browsable(false)]
        public bool CodepageSpecified
        {
            // XmlSerializer checks this property by name before writing Codepage, so false
            // suppresses the element instead of producing a nil value. It has no setter, so
            // loading sets only Codepage, and this then reports true.
            get { return Codepage.HasValue; }
        }
        
        [Category("Basic")]
        [Description("Name of the workspace to create. This will revert to the DEFAULT_WORKSPACE_NAME if not passed.")]
        [XmlElement("workspace")]
        public string Workspace { get; set; }

        [Category("Basic")]
        [Description("The url for your repository (e.g., svn://svnserver/).")]
        [XmlElement("trunkUrl")]
        public string TrunkUrl { get; set; }

        [Category("Basic")]
        [Description("The location of the svn executable.")]
        [XmlElement("executable")]
        public string Executable { get; set; }

        public SourceControl()
        {
            // VSTS is the starting type, so a sourcecontrol element without a type attribute loads
            // as VSTS and a new block writes the VSTS value.
            Type = SourceControlType.VSTS;
            Id = Guid.NewGuid();
        }
    }
}
