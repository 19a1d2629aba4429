using System.Windows.Forms;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.Infrastructure.Ioc;
using Ixbetix.CruiseControlNet.Infrastructure.Test;
using Xunit;

// The tests share the program's singletons (IOC, the loaded configuration) and Windows Forms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixbetix.CruiseControlNet.Tests
{
    /// <summary>
    /// The program's own objects as the tests use them: the "Configuration" of IOC.xml, the data
    /// files named in TestFramework.tfconfig.xml, and tree nodes found by their names.
    /// </summary>
    internal static class Fixture
    {
        public static IConfiguration Configuration
        {
            get { return (IConfiguration)IOC.GetInstance().ApplicationContext["Configuration"]; }
        }

        public static string Data(string key)
        {
            return TF.GetConfig().Properties[key];
        }

        public static CruiseControl LoadFullConfiguration()
        {
            return Configuration.Load(Data("FullConfiguration"));
        }

        public static TreeNode Node(TreeNode from, params string[] names)
        {
            foreach (string name in names)
            {
                from = from.Nodes[name];
                Assert.NotNull(from);
            }
            return from;
        }
    }
}
