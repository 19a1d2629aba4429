/*
 * A security user that authenticates with a password, written with password and display XML
 * attributes. A null value leaves its attribute out.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class PasswordUser:SecurityUser
    {
        [Category("Basic")]
        [Description("The password for this user.")]
        [XmlAttribute("password")]
        public string Password { get; set; }

        [Category("Basic")]
        [Description("The display name for this user. If this is not set, the name will be used as the display name.")]
        [XmlAttribute("display")]
        public string Display { get; set; }
        /// <summary>
        /// Passes SecurityUserType.PasswordUser so the base records which user kind this is.
        /// </summary>
        public PasswordUser()
            : base(SecurityUserType.PasswordUser)
        {
        }
    }
}
