/*
 * Tells whether a permission is granted to a role or to a user.
 */
namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum PermissionType
    {
        Role,
        User
    }
}
