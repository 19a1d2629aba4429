/*
 * Describes an exec task that runs an arbitrary program with arguments, a working directory, a
 * priority and a timeout. The constructor sets every string to empty and fixes the priority and
 * timeout, so a new task has no null fields. When the XML lacks one of these elements,
 * deserialization keeps the constructor value.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class Exec : Task
    {
        [Description("Any command line arguments to pass in. (E.g: -projectName=C:\\CIServer\\SandCastleProject\\Foundation.shfbproj -websiteFolder=C:\\CIServer\\SandCastleProject\\Help)")]
        [Category("Basic")]
        [XmlElement("buildArgs")]
        public string BuildArgs { get; set; }

        /// <summary>
        /// Zero disables the timeout, per the description; with no DefaultValue attribute the
        /// element is always written, including the 600 set by the constructor.
        /// </summary>
        [Description("Number of seconds to wait before assuming that the process has hung and should be killed. If the build process takes longer than this period, it will be killed. Specify this value as zero to disable process timeouts.")]
        [Category("Basic")]
        [XmlElement("buildTimeoutSeconds")]
        public int BuildTimeoutSeconds { get; set; }

        [Description("The path of the program to run. If this is relative, then must be relative to either (a) the base directory, (b) the CCNet Server application, or (c) if the path doesn't contain any directory details then can be available in the system or application's 'path' environment variable.")]
        [Category("Basic")]
        [XmlElement("executable")]
        public string Executable { get; set; }

        [Description("The directory to run the process in. If relative, is a subdirectory of the Project Working Directory.")]
        [Category("Basic")]
        [XmlElement("baseDirectory")]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.FileLocationEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public string BaseDirectory { get; set; }

        [Description("Description used for the visualisation of the buildstage, if left empty the process name will be shown.")]
        [Category("Basic")]
        [XmlElement("description")]
        public string Description { get; set; }

        [Description("The priority class of the spawned process.")]
        [Category("Basic")]
        [XmlElement("priority")]
        public PriorityType Priority { get; set; }

        public Exec()
            : base(TaskType.Exec)
        {
            // Empty strings rather than null make XmlSerializer write empty elements such as
            // buildArgs instead of leaving them out.
            BuildArgs = String.Empty;
            Executable = String.Empty;
            BaseDirectory = String.Empty;
            Description = String.Empty;
            Priority = PriorityType.Normal;
            // 600 seconds, ten minutes, applies whenever the XML has no buildTimeoutSeconds
            // element.
            BuildTimeoutSeconds = 600;
        }
    }
}
