/*
 * Acts as one link in a chain of child-node updaters: when a user name changes under an internal
 * role permission node, it rebuilds that node's user names child from the repository. Any other
 * node type is passed on to Successor.
 */
using ConfigurationModule = Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    class RolePermissionUserHandler : UpdateChildrenNode
    {
        public override void UpdateChildrenNodes(
            ChildrenNodeContext childrenNodeContext)
        {
            var indentity = GetTreeNodeIndentity(childrenNodeContext);
            var treeNodesBuilder = GetTreeNodesBuilder(childrenNodeContext.CruiseControl);
            // For an internal role permission node whose changed key is not UserName, nothing is
            // rebuilt and Successor is not called.
            if (indentity.Type == TreeNodeType.InternalRolePermission)
            {
                if (childrenNodeContext.ChangedValueKey ==
                    typeof(ConfigurationModule.UserName).Name)
                {
                    // The user names node is the child that BuildInternalUserNamesNode names
                    // TreeNode_UserNames.
                    var securityUserNode = childrenNodeContext.SelectedNode.Nodes[
                        Resources.Resource.TreeNode_UserNames];
                    // The old node is removed before the rebuilt one is added so the child does
                    // not appear twice.
                    securityUserNode.Remove();

                    // The node's key is parsed as a Guid, so a key in any other format throws
                    // FormatException here.
                    var rolePermission = PermissionRepository.GetInternalRolePermissionById(
                        childrenNodeContext.CruiseControl.InternalSecurity,
                        new Guid(indentity.Key));

                    var node = treeNodesBuilder.BuildInternalUserNamesNode(
                        rolePermission,
                        childrenNodeContext.SelectedNode);

                    // Both the parent and the rebuilt child are expanded so the refreshed user
                    // names show at once.
                    childrenNodeContext.SelectedNode.Expand();
                    node.Expand();
                }
            }
            else
            {
                // Successor must be set for node types this handler does not own.
                Successor.UpdateChildrenNodes(childrenNodeContext);
            }
        }
    }
}
