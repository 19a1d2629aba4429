/*
 * Holds one XSL file path used to build the email body, stored as element text such as
 * xsl\header.xsl; the Id is regenerated on every construction and never written.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public class XslFile : IPrimaryKey
    {
        [Browsable(false)]
        [XmlIgnore]
        public Guid Id { get; private set; }

        [Description("Xsl files that will be used to fill up the message body. This may contain variables, see below. \r\nxsl\\header.xsl\r\nxsl\\compile.xsl\r\nxsl\\unittests.xsl\r\nxsl\\modifications.xsl\r\nxsl\\compile-msbuild.xsl")]
        [Category("Basic")]
        [XmlText]
        public string Text { get; set; }


        public XslFile()
        {
            Id = Guid.NewGuid();
        }
    }
}
