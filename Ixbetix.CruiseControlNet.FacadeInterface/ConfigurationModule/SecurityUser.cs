/*
 * Abstract base for the user kinds in internal security, holding the name attribute they all
 * share. Subclasses pass their SecurityUserType, which is never serialized and is restored only
 * through the constructor.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public abstract class SecurityUser : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [XmlIgnore]
        [Description("The type the user.")]
        [Category("Advanced")]
        public SecurityUserType Type { get; private set; }

        [Category("Basic")]
        [Description("The name of the user.")]
        [XmlAttribute("name")]
        public string Name { get; set; }

        protected SecurityUser(SecurityUserType securityUserType)
        {
            Type = securityUserType;
            Id = Guid.NewGuid();
        }
    }
}
