/*
 * Grants the inherited rights to a single user named by the user attribute; the constructor tags
 * it PermissionType.User.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class UserPermission : Permission
    {
        [Description("The user name.")]
        [Category("Basic")]
        [XmlAttribute("user")]
        public string User { get; set; }

        public UserPermission()
            : base(PermissionType.User)
        {
        }
    }
}
