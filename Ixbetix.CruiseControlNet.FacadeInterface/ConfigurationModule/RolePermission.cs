/*
 * A named role that grants the inherited rights to its listed users, written as a users element
 * holding one userName element with a name attribute per member.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class RolePermission : Permission
    {
        [Description("The name of the role.")]
        [Category("Basic")]
        [XmlAttribute("name")]
        public string Name { get; set; }
        
        [Description("The users in this role.")]
        [Category("Basic")]
        [XmlArray("users"), XmlArrayItem("userName", typeof(UserName))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<UserName> UserNames { get; set; }
        
        public RolePermission()
            : base(PermissionType.Role)
        {
            // UserNames starts empty, so a role with no members still writes an empty users
            // wrapper and callers can add without a null check.
            UserNames = new List<UserName>();
        }
    }
}
