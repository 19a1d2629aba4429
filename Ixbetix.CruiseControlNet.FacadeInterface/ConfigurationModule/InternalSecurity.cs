/*
 * Groups the server-wide users and permissions. Both lists are polymorphic: on write the runtime
 * type picks the element name (ldapUser, passwordUser, userName; rolePermission, userPermission),
 * and on read that name picks the subclass.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class InternalSecurity
    {
        /// <summary>
        /// Serializing a SecurityUser subclass not listed in these XmlArrayItem attributes makes
        /// XmlSerializer throw, so a new user kind needs its own entry here.
        /// </summary>
        [Description("The users of internal sercurity.")]
        [Category("Basic")]
        [XmlArray("users"), XmlArrayItem("ldapUser", typeof(LdapUser)), XmlArrayItem("passwordUser", typeof(PasswordUser)), XmlArrayItem("userName", typeof(UserName))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<SecurityUser> Users { get; set; }

        [Description("The permissions of internal sercurity.")]
        [Category("Basic")]
        [XmlArray("permissions"), XmlArrayItem("rolePermission", typeof(RolePermission)), XmlArrayItem("userPermission", typeof(UserPermission))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<Permission> Permissions { get; set; }

        public InternalSecurity()
        {
            Users = new List<SecurityUser>();
            Permissions = new List<Permission>();
        }
    }
}
