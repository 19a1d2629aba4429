/*
 * Defines one build project: its name, optional security and source control blocks, and the
 * trigger, task and publisher lists. Each list maps element names to concrete subclasses through
 * XmlArrayItem, so the element name, not the Type property, decides what object is created on
 * load. The constructor starts the three lists empty, so a new project writes empty triggers,
 * tasks and publishers wrappers. Security and SourceControl stay null and are left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class Project : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        /// <summary>
        /// Uniqueness is a server rule taken from the description; nothing in this class checks it.
        /// </summary>
        [Description("The name of your project - this must be unique for any given CruiseControl.NET server.")]
        [Category("Basic")]
        [XmlAttribute("name")]
        public string Name { get; set; }

        [Description("Any security for the project.")]
        [Category("Basic")]
        [XmlElement("security")]
        public Security Security { get; set; }

        [Description("The source control block to use.")]
        [Category("Basic")]
        [XmlElement("sourcecontrol")]
        public SourceControl SourceControl { get; set; }

        [Description("Trigger blocks allow you to specify when CruiseControl.NET will start a new integration cycle. Specifying an empty element (<triggers />) means integrations are only ever forced manually (for example using CCTray or the Web Dashboard.) Not including a <triggers> element at all means the project will behave like a <triggers /> element (before 1.4.3 the default when not including a <triggers> was a single Interval Trigger with default configuration).")]
        [Category("Basic")]
        [XmlArray("triggers"), XmlArrayItem("intervalTrigger", typeof(IntervalTrigger)), XmlArrayItem("cronTrigger", typeof(CronTrigger))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<Trigger> Triggers { get; set; }

        /// <summary>
        /// Tasks run in list order per the description and the serializer keeps that order, so
        /// reordering in the editor changes what runs first; a Task subclass other than exec,
        /// msbuild or nunit cannot be serialized.
        /// </summary>
        [Description("A set of Tasks to run as part of the build. A failed task will fail the build and any subsequent tasks will not run. Tasks are run sequentially, in the order they appear in the configuration.")]
        [Category("Basic")]
        [XmlArray("tasks"), XmlArrayItem("exec", typeof(Exec)), XmlArrayItem("msbuild", typeof(MSBuild)), XmlArrayItem("nunit", typeof(NUnit))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<Task> Tasks { get; set; }

        /// <summary>
        /// Same rule for publishers: only artifactcleanup, email and xmllogger are mapped, and
        /// serializing another Publisher subclass fails.
        /// </summary>
        [Description("The list of build-completed publishers used by this project.")]
        [Category("Basic")]
        [XmlArray("publishers"), XmlArrayItem("artifactcleanup", typeof(ArtifactCleanup)), XmlArrayItem("email", typeof(Email)), XmlArrayItem("xmllogger", typeof(XmlLogger))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<Publisher> Publishers { get; set; }

        public Project()
        {
            Triggers = new List<Trigger>();
            Tasks = new List<Task>();
            Publishers = new List<Publisher>();
            // Id is new on each construction, including every load from XML.
            Id = Guid.NewGuid();
        }
    }
}
