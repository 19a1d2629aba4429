/*
 * Loads and saves a CruiseControl object graph as a file through the serializer passed to the
 * constructor. Load replaces the graph held in the CruiseControl property with the one read from
 * the file. Save first copies any existing file to a timestamped .bak file in the same folder. It
 * then serializes the given graph and overwrites the file in UTF-16. Save leaves the CruiseControl
 * property unchanged.
 */
using System;
using System.IO;
using System.Text;
 
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.FacadeInterface.SerializerModule;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;

namespace Ixbetix.CruiseControlNet.DomainLayer.ConfigurationModule
{
    public class Configuration : IConfiguration
    {
        private ISerializer<CruiseControl> Serializer { get; set; }

        public CruiseControl CruiseControl { get; private set; }

        public Configuration(ISerializer<CruiseControl> serializer)
        {
            Serializer = serializer;            
        }

        [LogException]
        [ExceptionMessageBox]
        [NotThrowException]
        public CruiseControl Load(string filePath)
        {
            // The stored graph is replaced by whatever the serializer returns, so later reads of
            // CruiseControl see the most recently loaded file.
            CruiseControl = Serializer.DeSerializeFile(filePath);
            return CruiseControl;
        }

        [ExceptionMessageBox]
        [NotThrowException]
        [LogException]
        public void Save(string filePath, CruiseControl cruiseControl)
        {
            if (File.Exists(filePath))
            {
                // The backup name puts the timestamp in front of the original name, so
                // C:\cfg\ccnet.config saved at 2024-01-02 03:04:05 becomes
                // C:\cfg\20240102030405ccnet.bak. A second save within the same second
                // overwrites that backup with the file it replaces.
                File.Copy(filePath, string.Format("{0}\\{1}{2}.bak", Path.GetDirectoryName(filePath), DateTime.Now.ToString("yyyyMMddHHmmss"), Path.GetFileNameWithoutExtension(filePath)), true);
            }
            // Serializing before the writer opens means a serialization failure leaves the file's
            // contents as they were, since opening with append false truncates it.
            var content = Serializer.Serialize(cruiseControl);
            // With the serializer in this document, the XML text comes from a StringWriter and
            // declares utf-16, which matches this encoding.
            using (TextWriter textWriter = new StreamWriter(filePath, false, Encoding.Unicode))
            {
                textWriter.Write(content);
            }
        }
    }
}
