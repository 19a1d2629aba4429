/*
 * For a project node, rebuilds the triggers, tasks or publishers child collection named by the
 * changed value key. Other node types go to the successor. When the project node already has that
 * collection child, the child is cleared and refilled item by item. Otherwise the builder creates
 * the whole collection node from the project. The project node and the collection node are then
 * expanded.
 */
using System;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    internal class ProjectHandler : UpdateChildrenNode
    {
        #region Public Methods

        public override void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext)
        {
            TreeNodeIndentity treeNodeIndentity = GetTreeNodeIndentity(childrenNodeContext);
            TreeNodesBuilder treeNodesBuilder = GetTreeNodesBuilder(childrenNodeContext.CruiseControl);
            if (treeNodeIndentity.Type == TreeNodeType.Project)
            {
                // The project is fetched once for all three branches. The branches use it without
                // a null check, so the key must name an existing project.
                Project project = ProjectRepository.GetProjectById(childrenNodeContext.CruiseControl, new Guid(treeNodeIndentity.Key));

                // Change keys other than Trigger, Task and Publisher leave the project node as it
                // is.
                if (childrenNodeContext.ChangedValueKey == typeof(Trigger).Name)
                {
                    System.Windows.Forms.TreeNode triggersTreeNode = childrenNodeContext.SelectedNode.Nodes[Resource.TreeNode_Triggers];
                    // Without an existing triggers child, BuildTriggersNode builds it from the
                    // project instead of refilling one.
                    if (triggersTreeNode != null)
                    {
                        triggersTreeNode.Nodes.Clear();

                        // A null Triggers collection leaves the cleared node empty instead of
                        // failing.
                        if (project.Triggers != null)
                        {
                            foreach (Trigger trigger in project.Triggers)
                            {
                                treeNodesBuilder.BuildTriggerNode(trigger, triggersTreeNode, project.Id);
                            }
                        }
                    }
                    else
                    {
                        triggersTreeNode = treeNodesBuilder.BuildTriggersNode(project, childrenNodeContext.SelectedNode);
                    }
                    childrenNodeContext.SelectedNode.Expand();
                    // The null check covers a builder call that returns no node.
                    if (triggersTreeNode != null)
                    {
                        triggersTreeNode.Expand();
                    }
                }
                else if (childrenNodeContext.ChangedValueKey == typeof(Task).Name)
                {
                    // Same clear-or-build steps as the triggers branch, for the tasks child and
                    // project.Tasks.
                    System.Windows.Forms.TreeNode tasksTreeNode = childrenNodeContext.SelectedNode.Nodes[Resource.TreeNode_Tasks];
                    if (tasksTreeNode != null)
                    {
                        tasksTreeNode.Nodes.Clear();
                        if (project.Tasks != null)
                        {
                            foreach (Task task in project.Tasks)
                            {
                                treeNodesBuilder.BuildTaskNode(task, tasksTreeNode, project.Id);
                            }
                        }
                    }
                    else
                    {
                        tasksTreeNode = treeNodesBuilder.BuildTasksNode(project, childrenNodeContext.SelectedNode);
                    }
                    childrenNodeContext.SelectedNode.Expand();
                    tasksTreeNode.Expand();
                }
                else if (childrenNodeContext.ChangedValueKey == typeof(Publisher).Name)
                {
                    // Same clear-or-build steps for the publishers child, except that each
                    // publisher is added according to its type.
                    System.Windows.Forms.TreeNode publishersTreeNode = childrenNodeContext.SelectedNode.Nodes[Resource.TreeNode_Publishers];
                    if (publishersTreeNode != null)
                    {
                        publishersTreeNode.Nodes.Clear();
                        if (project.Publishers != null)
                        {
                            foreach (Publisher publisher in project.Publishers)
                            {
                                // Only XmlLogger, Email and ArtifactCleanup publishers get a node.
                                // A publisher of any other type is left out of the refreshed
                                // collection.
                                switch (publisher.Type)
                                {
                                    case PublisherType.XmlLogger:
                                        treeNodesBuilder.BuildXmlLoggerNode(publisher, publishersTreeNode, project.Id);
                                        break;
                                    case PublisherType.Email:
                                        treeNodesBuilder.BuildEmailNode(publisher, publishersTreeNode, project.Id);
                                        break;
                                    case PublisherType.ArtifactCleanup:
                                        treeNodesBuilder.BuildArtifactCleanupNode(publisher, publishersTreeNode, project.Id);
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        publishersTreeNode = treeNodesBuilder.BuildPublishersNode(project, childrenNodeContext.SelectedNode);
                    }
                    childrenNodeContext.SelectedNode.Expand();
                    if (publishersTreeNode != null)
                    {
                        publishersTreeNode.Expand();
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
