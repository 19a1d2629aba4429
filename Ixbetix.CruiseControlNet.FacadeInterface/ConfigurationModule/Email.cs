/*
 * Holds an e-mail publisher's settings as an XmlSerializer-mapped object. The port, credentials,
 * detail and SSL flags become attributes, and the sender and host become child elements.
 * Recipients, groups, notification types, subjects and XSL files become wrapped lists. The
 * Category, Description and Editor attributes control how a property grid shows and edits each
 * property. The constructor tags the base publisher as PublisherType.Email and creates every list
 * empty, so a new instance has no null collections.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class Email:Publisher
    {
        /// <summary>
        /// This is an int attribute, so a value of 0 is still written as mailport="0" instead of
        /// being left out.
        /// </summary>
        [Category("Basic")]
        [Description("The SMTP server port number.")]
        [XmlAttribute("mailport")]
        public int Mailport { get; set; }

        /// <summary>
        /// Kept as a string, so the text is written and read exactly as given, with no bool
        /// parsing. A null value leaves the attribute out.
        /// </summary>
        [Category("Basic")]
        [Description("Whether to send a full report or not. If not, just sends a simple status message with a link to the build report.")]
        [XmlAttribute("includeDetails")]
        public String IncludeDetails { get; set; }

        [Category("Basic")]
        [Description("The user name to provide to the SMTP server.")]
        [XmlAttribute("mailhostUsername")]
        public string MailhostUsername { get; set; }

        [Category("Basic")]
        [Description("The password to provide to the SMTP server.")]
        [XmlAttribute("mailhostPassword")]
        public string MailhostPassword { get; set; }

        [Category("Basic")]
        [Description("Whether to use SSL or not for sending the e-mail.")]
        [XmlAttribute("useSSL")]
        public string UseSSL { get; set; }

        /// <summary>
        /// From and Mailhost are child elements, not attributes of the publisher element.
        /// </summary>
        [Category("Basic")]
        [Description("The e-mail address that email will be marked as coming from.")]
        [XmlElement("from")]
        public string From { get; set; }

        [Category("Basic")]
        [Description("The SMTP server that CruiseControl.NET will connect to to send email.")]
        [XmlElement("mailhost")]
        public string Mailhost { get; set; }

        /// <summary>
        /// Serialized as a users element that wraps one user element per entry. The Editor
        /// attribute names the collection editor by an assembly-qualified type string.
        /// </summary>
        [Category("Basic")]
        [Description("A set of <user> elements that define who to send emails to.")]
        [XmlArray("users")]
        [XmlArrayItem("user", Type = typeof(User))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<User> Users { get; set; }

        [Category("Basic")]
        [Description("A set of <group> elements that identify which the notification policy for a set of users.")]
        [XmlArray("groups")]
        [XmlArrayItem("group", Type = typeof(Group))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<Group> Groups { get; set; }

        /// <summary>
        /// Each entry becomes a NotificationType element holding the enum name. For example, Failed
        /// and Fixed produce two such elements inside modifierNotificationTypes.
        /// </summary>
        [Category("Basic")]
        [Description("A set of <NotificationType> elements, specifying build states for which CruiseControl.Net should send an email to the comitters of the build.")]
        [XmlArray("modifierNotificationTypes")]
        [XmlArrayItem("NotificationType",typeof(NotificationType))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<NotificationType> ModifierNotificationTypes { get; set; }

        [Category("Basic")]
        [Description("A set of <subject> elements that define the subject of the email, according to the state of the build (broken, fixed, ...)")]
        [XmlArray("subjectSettings")]
        [XmlArrayItem("subject", Type = typeof(Subject))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<Subject> SubjectSettings { get; set; }

        [Category("Basic")]
        [Description("A list of xsl files that will be used to fill up the message body, if left blank the list will be taken from ccnet.exe.config or ccservice.exe.config.")]
        [XmlArray("xslFiles")]
        [XmlArrayItem("file", Type = typeof(XslFile))]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<XslFile> XslFiles { get; set; }
        /// <summary>
        /// Passing PublisherType.Email fixes the base publisher's kind. Each list is created empty
        /// so callers can add entries without a null check.
        /// </summary>
        public Email()
            : base(PublisherType.Email)
        {
            Users = new List<User>();
            Groups = new List<Group>();
            ModifierNotificationTypes = new List<NotificationType>();
            SubjectSettings = new List<Subject>();
            XslFiles = new List<XslFile>();
        }

    }
}
