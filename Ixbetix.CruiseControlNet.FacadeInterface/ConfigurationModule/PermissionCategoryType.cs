/*
 * Allow, deny or inherit choices for a permission, each serialized by member name.
 */
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum PermissionCategoryType
    {
        [XmlEnum]
        Allow,
        [XmlEnum]
        Deny,
        [XmlEnum]
        Inherit
    }
}
