/*
 * Configures an NUnit console run: the runner path, a description, a priority, a timeout and the
 * list of test assemblies, written as an assemblies element holding one assembly element per path.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class NUnit : Task
    {
        [Description("Path of nunit-console.exe application. (E.g: C:\\Program Files (x86)\\NUnit 2.5.10\\bin\\net-2.0\\nunit-console.exe)")]
        [Category("Basic")]
        [XmlElement("path")]
        public string Path { get; set; }

        [Category("Basic")]
        [Description("Description used for the visualisation of the buildstage, if left empty the process name will be shown.")]
        [XmlElement("description")]
        public string Description { get; set; }

        [Description("The priority class of the spawned process.")]
        [Category("Basic")]
        [XmlElement("priority")]
        public PriorityType Priority { get; set; }

        /// <summary>
        /// DefaultValue(600) makes XmlSerializer skip the timeout element when it is 600, so the
        /// constructor also starts at 600 for an omitted element to reload unchanged.
        /// </summary>
        [Description("Number of seconds to wait before assuming that the process has hung and should be killed.")]
        [Category("Basic")]
        [XmlElement("timeout")]
        [DefaultValue(600)]
        public int Timeout { get; set; }

        [Description("List of the paths to the assemblies containing the NUnit tests to be run.")]
        [Category("Basic")]
        [XmlArray("assemblies"), XmlArrayItem("assembly", typeof(Assembly))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<Assembly> Assemblies { get; set; }

        public NUnit()
            : base(TaskType.NUnit)
        {
            // Assemblies starts empty so editors can add entries without a null check; with no
            // assemblies an empty assemblies wrapper is still written, while Description stays
            // null and is omitted.
            Assemblies = new List<Assembly>();
            Path = String.Empty;
            Timeout = 600;
        }
    }
}
