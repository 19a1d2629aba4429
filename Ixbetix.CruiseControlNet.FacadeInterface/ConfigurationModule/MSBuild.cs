/*
 * Configures an MSBuild task: executable, project file, extra arguments, targets, logger, priority
 * and a hung-process timeout. Only Executable, Logger and Timeout get constructor values. The
 * other strings stay null, and XmlSerializer leaves null string elements out. A new task therefore
 * writes empty executable and logger elements but no projectFile, buildArgs, targets or
 * description.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class MSBuild : Task
    {
        [Category("Basic")]
        [Description("The location of the MSBuild.exe executable. (E.g: C:\\Windows\\Microsoft.NET\\Framework64\\v4.0.30319\\MSBuild.exe)")]
        [XmlElement("executable")]
        public string Executable { get; set; }

        [Category("Basic")]
        [Description("The name of the build project to run, relative to the workingDirectory.")]
        [XmlElement("projectFile")]
        public string ProjectFile { get; set; }

        [Category("Basic")]
        [Description("Any extra arguments to pass through to MSBuild.")]
        [XmlElement("buildArgs")]
        public string BuildArgs { get; set; }

        [Description("Description used for the visualisation of the buildstage, if left empty the process name will be shown.")]
        [Category("Basic")]
        [XmlElement("description")]
        public string Description { get; set; }

        [Description("The priority class of the spawned process.")]
        [Category("Basic")]
        [XmlElement("priority")]
        public PriorityType Priority { get; set; }

        /// <summary>
        /// Kept as one string; nothing here splits or checks the list, so for example Clean;Build
        /// is written exactly as entered.
        /// </summary>
        [Description("A semicolon-separated list of the targets to run.")]
        [Category("Basic")]
        [XmlElement("targets")]
        public string Targets { get; set; }

        /// <summary>
        /// The value is written as-is; nothing in this class parses the optional logger class
        /// prefix or rejects appended arguments.
        /// </summary>
        [Description("The full path to the assembly containing the custom logger to use. Contrary to the usual MSBuild command line, arguments MUST NOT be passed to the logger by appending them after the logger name separated by a semicolon. You MUST use the loggerParameters property for this. Only if the assembly contains more than one logger implementation you need to specify the logger class (see MSBuild reference): \\[LoggerClass,\\]LoggerAssembly(E.g: C:\\Program Files (x86)\\CruiseControl.NET\\server\\ThoughtWorks.CruiseControl.MSBuild.dll)")]
        [Category("Basic")]
        [XmlElement("logger")]
        public string Logger { get; set; }

        /// <summary>
        /// XmlSerializer omits &lt;timeout&gt; when the value is 600, and leaves the property
        /// untouched when the element is absent. The constructor sets it to 600, so a new instance
        /// holds the default.
        /// </summary>
        [Description("Number of seconds to wait before assuming that the process has hung and should be killed.")]
        [Category("Basic")]
        [XmlElement("timeout")]
        [DefaultValue(600)]
        public int Timeout { get; set; }

        public MSBuild()
            : base(TaskType.MSBuild)
        {
            Executable = String.Empty;
            Logger = String.Empty;
            // Keeping this equal to DefaultValue(600) makes the round trip consistent: 600 is left
            // out on save and comes back as 600 on load. If this were 0, a saved 600 would be
            // omitted and then reload as 0.
            Timeout = 600;
        }
    }
}
