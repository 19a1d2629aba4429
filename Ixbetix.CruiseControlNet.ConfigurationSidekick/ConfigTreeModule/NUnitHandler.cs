/*
 * Rebuilds the Assemblies subtree under an NUnit task node after its assembly list changes; any
 * other update is passed to the successor.
 */
using ConfigurationModule = Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    class NUnitHandler : UpdateChildrenNode
    {
        public override void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext)
        {
            var indentity = GetTreeNodeIndentity(childrenNodeContext);

            if (indentity.Type == TreeNodeType.NUnitTask &&
                childrenNodeContext.ChangedValueKey == typeof(ConfigurationModule.Assembly).Name)
            {
                var assembliesNode = childrenNodeContext.SelectedNode.Nodes[
                    Resources.Resource.TreeNode_Assemblies];
                // The old Assemblies node is removed first, so if the project lookup below finds
                // nothing, the task node is left without one.
                assembliesNode.Remove();

                // The node key holds the project id and the task id.
                var collectionKey = ProjectChildCollectionKeyUtil.GetKey(indentity.Key);
                var project = ProjectRepository.GetProjectById(
                    childrenNodeContext.CruiseControl,
                    collectionKey.ProjectId);

                if (project != null)
                {
                    var nunit = TaskRepository.GetTaskById(
                        project,
                        collectionKey.Id) as ConfigurationModule.NUnit;

                    var treeNodesBuilder = GetTreeNodesBuilder(childrenNodeContext.CruiseControl);
                    var node = treeNodesBuilder.BuildAssemblysNode(
                        nunit,
                        childrenNodeContext.SelectedNode,
                        collectionKey.ProjectId,
                        collectionKey.Id);

                    // Expanding both nodes shows the rebuilt assemblies list.
                    childrenNodeContext.SelectedNode.Expand();
                    node.Expand();
                }
            }
            else
            {
                Successor.UpdateChildrenNodes(childrenNodeContext);
            }
        }
    }
}
