/*
 * Maps a source control user name to an email address and a group; Group is free text meant to
 * match a group's Name, and no lookup or check happens here.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class User : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [Description("The user name of a user. This should match the user name in Source Control.")]
        [Category("Basic")]
        [XmlAttribute("name")]
        public string Name { get; set; }

        [Description("The Internet-style email address of the user (e.g., joe@example.com).")]
        [Category("Basic")]
        [XmlAttribute("address")]
        public string Address { get; set; }

        [Description("The group that the user is in. This needs to match the name of one of the <group> elements.")]
        [Category("Basic")]
        [XmlAttribute("group")]
        public string Group { get; set; }

        public User()
        {
            // All three attributes start null and are omitted from the XML until set.
            Id = Guid.NewGuid();
        }
    }
}
