/*
 * Abstract base for role and user permissions, used by both the server-wide and the per-project
 * permission lists. It carries a Guid Id and the subtype's PermissionType, both kept out of XML,
 * plus one PermissionCategoryType attribute per right and a ref string. On load the element name
 * decides the concrete class, and that class's constructor then restores Type.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public abstract class Permission : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [Description("The type of the permission.")]
        [Category("Advanced")]
        [XmlIgnore]
        public PermissionType Type { get; private set; }
        
        /// <summary>
        /// These enum attributes have no DefaultValue or Specified companion, so every right is
        /// written on each permission, holding whatever was last set or the enum's default; only
        /// Ref, a string, is dropped when null.
        /// </summary>
        [Category("Basic")]
        [Description("The right to change the configuration of projects.")]
        [XmlAttribute("changeProject")]
        public PermissionCategoryType ChangeProject { get; set; }
        
        [Category("Basic")]
        [Description("The default right to use.")]
        [XmlAttribute("defaultRight")]
        public PermissionCategoryType DefaultRight { get; set; }
        
        [Category("Basic")]
        [Description("The right for force or abort builds.")]
        [XmlAttribute("forceBuild")]
        public PermissionCategoryType ForceBuild { get; set; }

        [Category("Basic")]
        [Description("The right to modify security.")]
        [XmlAttribute("modifySecurity")]
        public PermissionCategoryType ModifySecurity { get; set; }

        [Category("Basic")]
        [Description("The identifier of the referenced permission.")]
        [XmlAttribute("ref")]
        public string Ref { get; set; }

        [Category("Basic")]
        [Description("The right to send messages.")]
        [XmlAttribute("sendMessage")]
        public PermissionCategoryType SendMessage { get; set; }

        [Category("Basic")]
        [Description("The right to stop and start projects.")]
        [XmlAttribute("startProject")]
        public PermissionCategoryType StartProject { get; set; }

        [Category("Basic")]
        [Description("The user login name.")]
        [XmlAttribute("viewConfiguration")]
        public PermissionCategoryType ViewConfiguration { get; set; }

        [Category("Basic")]
        [Description("The user login name.")]
        [XmlAttribute("viewProject")]
        public PermissionCategoryType ViewProject { get; set; }

        [Category("Basic")]
        [Description("The user login name.")]
        [XmlAttribute("viewSecurity")]
        public PermissionCategoryType ViewSecurity { get; set; }

        /// <summary>
        /// Protected so only subclasses create permissions; each passes its own PermissionType, and
        /// this is the only place Type is set because its setter is private.
        /// </summary>
        protected Permission(PermissionType permissionType)
        {
            Type = permissionType;
            Id = Guid.NewGuid();
        }
    }
}
