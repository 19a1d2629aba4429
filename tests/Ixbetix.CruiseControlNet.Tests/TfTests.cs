/*
 * Tests the Properties of TF. The shared instance from GetConfig must hold three entries, with
 * FullConfiguration set to Data/ccnet.config. A separate instance, pointed by reflection at a
 * temporary file that repeats a key, must throw KeyReduplicateException when Properties is read.
 */
using System;
using System.IO;
using System.Reflection;
using Ixbetix.CruiseControlNet.Infrastructure.Test;
using Xunit;

namespace Ixbetix.CruiseControlNet.Tests
{
    public class TfTests
    {
        [Fact]
        public void PropertiesAreTheKeyValuePairsOfTheTestFrameworkFile()
        {
            Assert.Equal("Data/ccnet.config", TF.GetConfig().Properties["FullConfiguration"]);
            Assert.Equal(3, TF.GetConfig().Properties.Count);
        }

        [Fact]
        public void ARepeatedKeyThrowsKeyReduplicateException()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<TestFramework><Properties><Property Key=\"A\" Value=\"1\" /><Property Key=\"A\" Value=\"2\" /></Properties></TestFramework>");
            // A fresh reader of that file, beside the singleton that the other tests read.
            var tf = (TF)Activator.CreateInstance(typeof(TF), true);
            // The private field is found by its name only at run time, so renaming "filename"
            // breaks this test when it runs, not when it compiles.
            typeof(TF).GetField("filename", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tf, path);

            try
            {
                Assert.Throws<KeyReduplicateException>(() => tf.Properties);
            }
            finally
            {
                // Runs even when the assertion fails, so the temporary file is removed either way.
                File.Delete(path);
            }
        }
    }
}
