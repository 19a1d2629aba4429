using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    /// <summary>
    /// Trigger that fires a fixed number of seconds after each integration cycle ends.
    /// </summary>
    public class IntervalTrigger:Trigger
    {
        /// <summary>
        /// The constructor assigns the default, which the serializer omits on save, so that an
        /// omitted attribute loads back as the default.
        /// </summary>
        [Category("Basic")]
        [DefaultValue("IntervalTrigger")]
        [Description("The name of the trigger. This name is passed to external tools as a means to identify the trigger that requested the build.")]
        [XmlAttribute("name")]
        public string Name { get; set; }

        [Category("Basic")]
        [Description("The delay (in seconds) from CCNet startup to the first check for modifications. Note: Defaults to the IntervalSettings value.")]
        [XmlAttribute("initialSeconds")]
        public int InitialSeconds { get; set; }

        /// <summary>
        /// The constructor assigns the default 60, which the serializer omits on save, so that an
        /// omitted attribute loads back as 60.
        /// </summary>
        [Category("Basic")]
        [DefaultValue(60)]
        [Description("The number of seconds after an integration cycle completes before triggering the next integration cycle.")]
        [XmlAttribute("seconds")]
        public int Seconds { get; set; }

        public IntervalTrigger()
            : base(TriggerType.IntervalTrigger)
        {
            Name = "IntervalTrigger";
            Seconds = 60;
        }
    }
}
