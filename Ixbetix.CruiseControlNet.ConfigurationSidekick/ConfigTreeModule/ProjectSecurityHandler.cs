/*
 * Refreshes the tree after a project security node's Permissions change. The old permissions child
 * is removed and a new one is built from the current project, then both nodes are expanded so the
 * change stays visible. Other node types go to the successor, while a change to any other value on
 * this node does nothing.
 */
using System;
using System.Windows.Forms;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    /// <summary>
    /// Rebuilds the permissions node of a project's security node after its Permissions were
    /// edited; the node key is the project's Guid.
    /// </summary>
    internal class ProjectSecurityHandler : UpdateChildrenNode
    {
        #region Public Methods

        public override void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext)
        {
            TreeNodeIndentity treeNodeIndentity = GetTreeNodeIndentity(childrenNodeContext);
            TreeNodesBuilder treeNodesBuilder = GetTreeNodesBuilder(childrenNodeContext.CruiseControl);
            if (treeNodeIndentity.Type == TreeNodeType.ProjectSecurity)
            {
                if (childrenNodeContext.ChangedValueKey == typeof(Permission).Name)
                {
                    // Removing first keeps the rebuilt node from sitting beside a stale one with
                    // the same key.
                    childrenNodeContext.SelectedNode.Nodes.RemoveByKey(Resource.TreeNode_Permissions);
                    // The node key holds the project's Guid as text, and new Guid throws if it
                    // cannot be parsed.
                    Project project = ProjectRepository.GetProjectById(childrenNodeContext.CruiseControl, new Guid(treeNodeIndentity.Key));
                    TreeNode permissionsTreeNode = treeNodesBuilder.BuildPermissionsNode(project, childrenNodeContext.SelectedNode);
                    childrenNodeContext.SelectedNode.Expand();
                    // The builder may return null, so only a node it actually built is expanded.
                    if (permissionsTreeNode != null)
                    {
                        permissionsTreeNode.Expand();
                    }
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
