/*
 * Bundles the selected tree node with the loaded CruiseControl configuration, so the property
 * handlers can pass both along as one value.
 */
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using System.Windows.Forms;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal struct GetPropertiesContext
    {
        public TreeNode TreeNode
        {
            get;
            private set;
        }

        public CruiseControl CruiseControl
        {
            get;
            private set;
        }

        public GetPropertiesContext(TreeNode treeNode, CruiseControl cruiseControl)
            : this()
        {
            this.TreeNode = treeNode;
            this.CruiseControl = cruiseControl;
        }
    }
}
