/*
 * Adds an AD domain attribute to a security user; the constructor tags the instance with
 * SecurityUserType.LdapUser.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class LdapUser : SecurityUser
    {
        [Category("Basic")]
        [Description("The AD domain to use.")]
        [XmlAttribute("domain")]
        public string Domain { get; set; }
        
        public LdapUser()
            : base(SecurityUserType.LdapUser)
        {
        }
    }
}
