/*
 * Per-project security block holding a security type, the default right and a list of role or user
 * permissions, using the same element names as the server-wide permission list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class Security
    {
        [Category("Basic")]
        [Description("The type of internal sercurity.")]
        [XmlAttribute("type")]
        public SecurityType Type { get; set; }

        [Category("Basic")]
        [Description("The default right to use.")]
        [XmlAttribute("defaultRight")]
        public PermissionCategoryType DefaultRight { get; set; }

        [Category("Basic")]
        [Description("The permissions of internal sercurity.")]
        [XmlArray("permissions"), XmlArrayItem("rolePermission", typeof(RolePermission)), XmlArrayItem("userPermission", typeof(UserPermission))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<Permission> Permissions { get; set; }

        public Security()
        {
            Permissions = new List<Permission>();
            // Deny is the starting right, so a security element without a defaultRight attribute
            // loads as Deny, and a new block writes Deny until changed.
            DefaultRight = PermissionCategoryType.Deny;
        }
    }
}
