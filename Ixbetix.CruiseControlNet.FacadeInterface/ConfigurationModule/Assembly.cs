/*
 * Holds one test assembly path, stored as the text content of its element (for example an assembly
 * element containing just the path), plus an in-memory Id that is never written.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class Assembly : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [Description("The assembly path.")]
        [Category("Basic")]
        [XmlText]
        public string Text { get; set; }

        public Assembly()
        {
            Id = Guid.NewGuid();
        }
    }
}
