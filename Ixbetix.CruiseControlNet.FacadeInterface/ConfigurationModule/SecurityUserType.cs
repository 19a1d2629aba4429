/*
 * Tags which kind of security user an instance is, as the PasswordUser constructor does.
 */
namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum SecurityUserType
    {
        PasswordUser,
        LdapUser,
        UserName
    }
}
