#region Using Directives

using System.Xml.Serialization;
using System.ComponentModel;
#endregion

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    /// <summary>
    /// Represents the Cron Expression Trigger.
    /// </summary>
    public class CronTrigger : Trigger
    {
        /// <summary>
        /// Gets or sets the expression in <see href="http://code.google.com/p/ncrontab/wiki/CrontabExpression" />
        /// when to trigger the build.
        /// </summary>
        [Description("The expression in Cron format when to trigger the build see http://code.google.com/p/ncrontab/wiki/CrontabExpression for an example.")]
        [Category("Basic")]
        [XmlElement("cronExpression")]
        public string CronExpression { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CronTrigger" /> class.
        /// </summary>
        public CronTrigger() : base(TriggerType.CronTrigger)
        {
        }
    }
}
