/*
 * Plain user entry written as a userName element, adding nothing beyond the inherited name.
 */
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class UserName : SecurityUser
    {
        public UserName()
            : base(SecurityUserType.UserName)
        {
        }
    }
}
