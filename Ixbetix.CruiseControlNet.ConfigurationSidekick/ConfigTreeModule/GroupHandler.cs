/*
 * For an email group node, removes all its children and rebuilds the notifications node from the
 * group. The group is found by a three-part key of project, email and group ids. Other node types
 * go to the successor.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    internal class GroupHandler : UpdateChildrenNode
    {
        #region Public Methods

        public override void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext)
        {
            TreeNodeIndentity treeNodeIndentity = GetTreeNodeIndentity(childrenNodeContext);
            TreeNodesBuilder treeNodesBuilder = GetTreeNodesBuilder(childrenNodeContext.CruiseControl);
            if (treeNodeIndentity.Type == TreeNodeType.EmailGroup)
            {
                // All children are cleared, not one collection, because the notifications node is
                // recreated from scratch below.
                childrenNodeContext.SelectedNode.Nodes.Clear();
                EmailGroupKey emailGroupKey = EmailGroupKeyUtil.GetKey(treeNodeIndentity.Key);
                Group group = EmailGroupRepository.GetGroupById(childrenNodeContext.CruiseControl, emailGroupKey.ProjectId, emailGroupKey.EmailId, emailGroupKey.Id);
                // The returned notifications node is expanded next, so the builder must return a
                // node here. The project id is passed along with the group.
                System.Windows.Forms.TreeNode notificationsTreeNode = treeNodesBuilder.BuildNotificationsNode(group, childrenNodeContext.SelectedNode, emailGroupKey.ProjectId);
                childrenNodeContext.SelectedNode.Expand();
                notificationsTreeNode.Expand();
            }
            else
            {
                Successor.UpdateChildrenNodes(childrenNodeContext);
            }
        }

        #endregion Public Methods
    }
}
