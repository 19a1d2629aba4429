/*
 * Abstract base for triggers, holding the build condition attribute that every trigger shares; the
 * subclass constructor sets TriggerType, which, like Id, stays out of XML.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public abstract class Trigger : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [Description("The type of trigger.")]
        [Category("Advanced")]
        [XmlIgnore]
        public TriggerType Type { get; private set; }

        /// <summary>
        /// Not set in the constructor, so it starts at the enum's default value and, being a
        /// value-type attribute, is written on every trigger.
        /// </summary>
        [Category("Basic")]
        [Description("The condition that should be used to launch the integration. By default, this value is IfModificationExists, meaning that an integration will only be triggered if modifications have been detected. Set this attribute to ForceBuild in order to ensure that a build should be launched regardless of whether new modifications are detected.")]
        [XmlAttribute("buildCondition")]
        public TriggerBuildConditionType BuildConditionType { get; set; }

        protected Trigger(TriggerType triggerType)
        {
            Type = triggerType;
            Id = Guid.NewGuid();
        }
    }
}
