/*
 * Acts as one link in a chain of handlers over the configuration tree. For an internal security
 * node, it removes the stale users or permissions child by key and has the TreeNodesBuilder
 * recreate it from the current CruiseControl data. It then expands both the selected node and the
 * rebuilt child. Any other node type goes to Successor.
 */
using System.Windows.Forms;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    /// <summary>
    /// Rebuilds the users node or the permissions node of the internal security node after its
    /// Users or Permissions were edited.
    /// </summary>
    internal class InternalSecurityHandler : UpdateChildrenNode
    {
        #region Public Methods

        public override void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext)
        {
            TreeNodeIndentity treeNodeIndentity = GetTreeNodeIndentity(childrenNodeContext);
            TreeNodesBuilder treeNodesBuilder = GetTreeNodesBuilder(childrenNodeContext.CruiseControl);
            if (treeNodeIndentity.Type == TreeNodeType.InternalSecurity)
            {
                TreeNode rebuiltTreeNode = null;
                // ChangedValueKey holds the short type name of the edited item, so any other value
                // removes nothing and only expands the selected node.
                if (childrenNodeContext.ChangedValueKey == typeof(SecurityUser).Name)
                {
                    // RemoveByKey matches a child's Name and does nothing when none exists, so a
                    // missing folder is just built fresh.
                    childrenNodeContext.SelectedNode.Nodes.RemoveByKey(Resource.TreeNode_SecurityUsers);
                    // The builder inserts the users node at index 0, ahead of the permissions node.
                    rebuiltTreeNode = treeNodesBuilder.BuildSecurityUsersNode(childrenNodeContext.SelectedNode);
                }
                else if (childrenNodeContext.ChangedValueKey == typeof(Permission).Name)
                {
                    childrenNodeContext.SelectedNode.Nodes.RemoveByKey(Resource.TreeNode_Permissions);
                    rebuiltTreeNode = treeNodesBuilder.BuildInternalPermissionsNode(childrenNodeContext.SelectedNode);
                }
                childrenNodeContext.SelectedNode.Expand();
                // rebuiltTreeNode stays null when the key matched neither type.
                if (rebuiltTreeNode != null)
                {
                    rebuiltTreeNode.Expand();
                }
            }
            else
            {
                Successor.UpdateChildrenNodes(childrenNodeContext);
            }
        }

        #endregion Public Methods
    }
}
