/*
 * Abstract base of the build task kinds; the subclass constructor sets the TaskType, and since
 * Type and Id are not serialized, the element name picks the class on load.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public abstract class Task : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [Description("The type of task.")]
        [Category("Advanced")]
        [XmlIgnore]
        public TaskType Type { get; private set; }

        protected Task(TaskType taskType)
        {
            Type = taskType;
            Id = Guid.NewGuid();
        }
    }
}
