/*
 * Converts objects of a reference type to and from XML text with XmlSerializer. DeSerializeFile
 * reads a whole file and passes the text to DeSerialize. A new XmlSerializer is created on each
 * call, and no state is kept between calls.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Ixbetix.CruiseControlNet.FacadeInterface.SerializerModule;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;

namespace Ixbetix.CruiseControlNet.DomainLayer.SerializerModule
{
    public class Serializer<TSerialize> : ISerializer<TSerialize> where TSerialize : class
    {
        [LogException]
        [ExceptionMessageBox]
        [NotThrowException]
        public string Serialize(TSerialize serializeObject)
        {
            var stringBuilder = new StringBuilder();
            var xmlSerializer = new XmlSerializer(typeof(TSerialize));

            using (var stringWriter = new StringWriter(stringBuilder))
            {
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // xsi and xsd declarations to the root element.
                xmlSerializer.Serialize(stringWriter, serializeObject, GetEmptyXmlSerializerNamespaces());
            }
            return stringBuilder.ToString();
        }

        [ExceptionMessageBox]
        [NotThrowException]
        [LogException]
        public TSerialize DeSerialize(string serializedString)
        {
            // For a class type the default is null, so an empty file loads as null.
            if (string.IsNullOrEmpty(serializedString))
                return default(TSerialize);

            var xmlSerializer = new XmlSerializer(typeof(TSerialize));
            using (TextReader textReader = new StringReader(serializedString))
            {
                // A DOCTYPE is parsed instead of rejected, while the null resolver means external
                // DTDs and entities are never fetched.
                var xmlReaderSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                using (var xmlReader = XmlReader.Create(textReader, xmlReaderSettings))
                {
                    // A root element that doesn't match TSerialize makes Deserialize throw
                    // InvalidOperationException; it does not return null.
                    return xmlSerializer.Deserialize(xmlReader) as TSerialize;
                }
            }
        }

        [NotThrowException]
        [ExceptionMessageBox]
        [LogException]
        public TSerialize DeSerializeFile(string filePath)
        {
            // StreamReader detects the byte order mark, so the UTF-16 files Save writes read back
            // correctly; without a BOM it assumes UTF-8.
            using (TextReader textReader = new StreamReader(filePath))
            {
                return DeSerialize(textReader.ReadToEnd());
            }
        }

        private XmlSerializerNamespaces GetEmptyXmlSerializerNamespaces()
        {
            var emptyNamespaces = new XmlSerializerNamespaces();
            emptyNamespaces.Add(string.Empty, string.Empty);
            return emptyNamespaces;
        }
    }
}
