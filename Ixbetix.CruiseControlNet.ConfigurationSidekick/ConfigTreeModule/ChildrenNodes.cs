/*
 * Read-only pair of child tree nodes and a need-update flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    public struct ChildrenNodes
    {
        public List<TreeNode> Nodes { get; private set; }

        public bool IsNeedUpdate { get; private set; }

        public ChildrenNodes(List<TreeNode> nodes, bool isNeedUpdate)
            : this()
        {
            Nodes = nodes;
            IsNeedUpdate = isNeedUpdate;
        }
    }
}
