/*
 * Models an email notification group: a name that users' group values refer to, and a list of
 * notification types deciding when the group is mailed. The list starts empty so entries can be
 * added directly.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class Group : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [Description("The name of the group, which corresponds to the 'group' values used in the <user> elements.")]
        [Category("Basic")]
        [XmlAttribute("name")]
        public string Name { get; set; }
        
        [Description("A list of notification types, determining when to send email to this group.")]
        [Category("Basic")]
        [XmlArray("notifications"), XmlArrayItem("notificationType", typeof(NotificationType))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<NotificationType> Notifications { get; set; }

        public Group()
        {
            Notifications = new List<NotificationType>();
            // Id is a fresh Guid on every construction, including each load from XML, so it does
            // not survive a save and reload.
            Id = Guid.NewGuid();
        }
    }
}
