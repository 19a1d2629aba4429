/*
 * Root of the configuration tree, mapped to the cruisecontrol element; it holds the internal
 * security block and the project list that the property grid edits.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    [XmlRootAttribute("cruisecontrol")]
    public class CruiseControl
    {
        [Browsable(false)]
        [XmlElement("internalSecurity")]
        public InternalSecurity InternalSecurity { get; set; }
        
        /// <summary>
        /// XmlElement on a list writes each project as a repeated project child directly under the
        /// root, with no wrapper element.
        /// </summary>
        [Category("Basic")]
        [Description("The projects of cruisecontrol.")]
        [XmlElement("project")]
        [Editor("Ixbetix.CruiseControlNet.Infrastructure.Control.MultipleTypeCollectionEditor, Ixbetix.CruiseControlNet.Infrastructure", typeof(System.Drawing.Design.UITypeEditor))]
        public List<Project> Projects { get; set; }

        public CruiseControl()
        {
            Projects = new List<Project>();
        }
    }
}
