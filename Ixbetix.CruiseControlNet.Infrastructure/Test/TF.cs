using System.Collections.Generic;
using System.Xml;

namespace Ixbetix.CruiseControlNet.Infrastructure.Test
{
    /// <summary>
    /// 测试的单件
    /// </summary>
    public class TF
    {
        /// <summary>
        /// 互斥
        /// </summary>
        private static readonly object LockObject = new object();

        /// <summary>
        /// 配置文件名称
        /// </summary>
        private readonly string filename;

        /// <summary>
        /// 属性
        /// </summary>
        private Dictionary<string, string> properties;

        /// <summary>
        /// 单件实例
        /// </summary>
        private static TF configuration;

        private TF()
        {
            // A relative path, so the file is resolved against the current working directory.
            filename = "TestFramework.tfconfig.xml";
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <value>The properties.</value>
        public Dictionary<string, string> Properties {
            get {
                // The file is loaded lazily on first access and cached once it is read whole. This
                // check is not locked, so concurrent first calls may each load the file.
                if (properties == null) {
                    var loaded = new Dictionary<string, string>();
                    var document = new XmlDocument();
                    // A missing or malformed file throws here and nothing is cached, so the next
                    // call tries again.
                    document.Load(filename);

                    if (document.DocumentElement != null) {
                        foreach (XmlNode node in document.DocumentElement.ChildNodes) {
                            if (node.NodeType == XmlNodeType.Element && node.Name == "Properties") {
                                foreach (XmlNode item in node.ChildNodes) {
                                    if (item.NodeType == XmlNodeType.Element && item.Name == "Property" && item.Attributes != null) {
                                        // Throws NullReferenceException when the Key or Value
                                        // attribute is absent.
                                        var key = item.Attributes["Key"].Value;
                                        var val = item.Attributes["Value"].Value;
                                        // A duplicate key aborts loading, and nothing is cached.
                                        if (loaded.ContainsKey(key)) throw new KeyReduplicateException();
                                        loaded.Add(key, val);
                                    }
                                }
                            }
                        }
                    }
                    properties = loaded;
                }

                return properties;
            }
        }

        /// <summary>
        /// 获取配置实例
        /// </summary>
        /// <returns>TF.</returns>
        public static TF GetConfig() {
            lock (LockObject) {
                //If have not instance
                if (configuration == null) lock (LockObject) configuration = new TF();
            }

            return configuration;
        }
    }
}
