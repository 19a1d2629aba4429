/*
 * For the root configuration node, discards the whole existing tree and rebuilds it from the
 * configuration. The rebuilt root goes back into the same tree view, expanded. Other node types
 * pass to the successor.
 */
namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    internal class CruiseControlHandler : UpdateChildrenNode
    {
        #region Public Methods

        public override void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext)
        {
            if (GetTreeNodeIndentity(childrenNodeContext).Type == TreeNodeType.CruiseControl)
            {
                // The TreeView is captured before Remove, because a removed node no longer reports
                // the tree view it belonged to.
                System.Windows.Forms.TreeView treeView = childrenNodeContext.SelectedNode.TreeView;
                childrenNodeContext.SelectedNode.Remove();
                TreeNodesBuilder treeNodesBuilder = GetTreeNodesBuilder(childrenNodeContext.CruiseControl);
                System.Windows.Forms.TreeNode ccTreeNode = treeNodesBuilder.BuildCruiseControlNode();
                treeNodesBuilder.BuildInternalSecurityNode(ccTreeNode);
                // Security is built before projects, the same order TreeDirector.Load uses for the
                // first tree.
                treeNodesBuilder.BuildProjectsNode(ccTreeNode);
                // The rebuilt root is appended at the end of the tree view's nodes, not at the
                // removed node's old index.
                treeView.Nodes.Add(treeNodesBuilder.CruiseControlTreeNode);
                treeNodesBuilder.CruiseControlTreeNode.Expand();
            }
            else
            {
                Successor.UpdateChildrenNodes(childrenNodeContext);
            }
        }

        #endregion Public Methods
    }
}
