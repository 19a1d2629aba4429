/*
 * Rebuilds one child collection of an email publisher node after it changes. The changed value key
 * picks the collection: groups, users, modifier notification types, subject settings or XSL files.
 * Each branch finds the named child under the selected node, clears it, and parses the node key
 * into project and publisher ids. It then looks up the project and that publisher as an Email and
 * adds one tree node per item. The email node and the collection node are expanded afterwards even
 * when nothing was found. Other node types go to the successor.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    internal class EmailHandler : UpdateChildrenNode
    {
        #region Public Methods

        public override void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext)
        {
            TreeNodeIndentity treeNodeIndentity = GetTreeNodeIndentity(childrenNodeContext);
            // The builder is obtained before the type test, so it is fetched even when the request
            // is passed on.
            TreeNodesBuilder treeNodesBuilder = GetTreeNodesBuilder(childrenNodeContext.CruiseControl);
            // A change key matching none of the five type names does nothing for an email node and
            // is not passed on.
            if (treeNodeIndentity.Type == TreeNodeType.EmailPublisher)
            {
                if (childrenNodeContext.ChangedValueKey == typeof(Group).Name)
                {
                    // Children are found by key, here the resource text for the groups label. This
                    // child must exist, because the string indexer yields null when no child has
                    // that key.
                    System.Windows.Forms.TreeNode groupTreeNodes = childrenNodeContext.SelectedNode.Nodes[Resource.TreeNode_Groups];
                    // Clearing first means items removed from the model disappear and kept items
                    // are not duplicated when refilled.
                    groupTreeNodes.Nodes.Clear();
                    // The key is "projectId#publisherId". For example, A#B looks up project A,
                    // then publisher B inside it.
                    ProjectChildCollectionKey projectChildCollectionKey = ProjectChildCollectionKeyUtil.GetKey(treeNodeIndentity.Key);
                    Project project = ProjectRepository.GetProjectById(childrenNodeContext.CruiseControl, projectChildCollectionKey.ProjectId);
                    if (project != null)
                    {
                        // The as cast yields null when the publisher with this id is not an Email,
                        // which leaves the cleared collection empty.
                        Email email = PublisherRepository.GetPublisherById(project, projectChildCollectionKey.Id) as Email;
                        if (email != null && email.Groups != null)
                        {
                            foreach (Group group in email.Groups)
                            {
                                treeNodesBuilder.BuildGroupNode(group, groupTreeNodes, projectChildCollectionKey.ProjectId, projectChildCollectionKey.Id);
                            }
                        }
                    }
                    // The email node is expanded as well as the collection node, since a collapsed
                    // parent would hide the expanded child.
                    childrenNodeContext.SelectedNode.Expand();
                    groupTreeNodes.Expand();
                }
                else if (childrenNodeContext.ChangedValueKey == typeof(User).Name)
                {
                    // Same steps as the groups branch, applied to the users child and email.Users.
                    System.Windows.Forms.TreeNode userTreeNodes = childrenNodeContext.SelectedNode.Nodes[Resource.TreeNode_Users];
                    userTreeNodes.Nodes.Clear();
                    ProjectChildCollectionKey projectChildCollectionKey = ProjectChildCollectionKeyUtil.GetKey(treeNodeIndentity.Key);
                    Project project = ProjectRepository.GetProjectById(childrenNodeContext.CruiseControl, projectChildCollectionKey.ProjectId);
                    if (project != null)
                    {
                        Email email = PublisherRepository.GetPublisherById(project, projectChildCollectionKey.Id) as Email;
                        if (email != null && email.Users != null)
                        {
                            foreach (User user in email.Users)
                            {
                                treeNodesBuilder.BuildUserNode(user, userTreeNodes, projectChildCollectionKey.ProjectId, projectChildCollectionKey.Id);
                            }
                        }
                    }
                    childrenNodeContext.SelectedNode.Expand();
                    userTreeNodes.Expand();
                }
                else if (childrenNodeContext.ChangedValueKey == typeof(NotificationType).Name)
                {
                    // Same steps for the modifier notification types child and
                    // email.ModifierNotificationTypes.
                    System.Windows.Forms.TreeNode notificationTreeNodes = childrenNodeContext.SelectedNode.Nodes[Resource.TreeNode_ModifierNotificationTypes];
                    notificationTreeNodes.Nodes.Clear();
                    ProjectChildCollectionKey projectChildCollectionKey = ProjectChildCollectionKeyUtil.GetKey(treeNodeIndentity.Key);
                    Project project = ProjectRepository.GetProjectById(childrenNodeContext.CruiseControl, projectChildCollectionKey.ProjectId);
                    if (project != null)
                    {
                        Email email = PublisherRepository.GetPublisherById(project, projectChildCollectionKey.Id) as Email;
                        if (email != null && email.ModifierNotificationTypes != null)
                        {
                            foreach (NotificationType notificationType in email.ModifierNotificationTypes)
                            {
                                // Unlike the other four collections, notification type nodes are
                                // built from the value alone, with no project or publisher ids.
                                treeNodesBuilder.BuildNotificationTypeNode(notificationType, notificationTreeNodes);
                            }
                        }
                    }
                    childrenNodeContext.SelectedNode.Expand();
                    notificationTreeNodes.Expand();
                }
                else if (childrenNodeContext.ChangedValueKey == typeof(Subject).Name)
                {
                    // Same steps for the subject settings child and email.SubjectSettings.
                    System.Windows.Forms.TreeNode subjectTreeNodes = childrenNodeContext.SelectedNode.Nodes[Resource.TreeNode_SubjectSettings];
                    subjectTreeNodes.Nodes.Clear();
                    ProjectChildCollectionKey projectChildCollectionKey = ProjectChildCollectionKeyUtil.GetKey(treeNodeIndentity.Key);
                    Project project = ProjectRepository.GetProjectById(childrenNodeContext.CruiseControl, projectChildCollectionKey.ProjectId);
                    if (project != null)
                    {
                        Email email = PublisherRepository.GetPublisherById(project, projectChildCollectionKey.Id) as Email;
                        if (email != null && email.SubjectSettings != null)
                        {
                            foreach (Subject subject in email.SubjectSettings)
                            {
                                treeNodesBuilder.BuildSubjectNode(subject, subjectTreeNodes, projectChildCollectionKey.ProjectId, projectChildCollectionKey.Id);
                            }
                        }
                    }
                    childrenNodeContext.SelectedNode.Expand();
                    subjectTreeNodes.Expand();
                }
                else if (childrenNodeContext.ChangedValueKey == typeof(XslFile).Name)
                {
                    // Same steps for the XSL files child and email.XslFiles.
                    System.Windows.Forms.TreeNode filesTreeNodes = childrenNodeContext.SelectedNode.Nodes[Resource.TreeNode_XslFiles];
                    filesTreeNodes.Nodes.Clear();
                    ProjectChildCollectionKey projectChildCollectionKey = ProjectChildCollectionKeyUtil.GetKey(treeNodeIndentity.Key);
                    Project project = ProjectRepository.GetProjectById(childrenNodeContext.CruiseControl, projectChildCollectionKey.ProjectId);
                    if (project != null)
                    {
                        Email email = PublisherRepository.GetPublisherById(project, projectChildCollectionKey.Id) as Email;
                        if (email != null && email.XslFiles != null)
                        {
                            foreach (XslFile xslFile in email.XslFiles)
                            {
                                treeNodesBuilder.BuildFileNode(xslFile, filesTreeNodes, projectChildCollectionKey.ProjectId, projectChildCollectionKey.Id);
                            }
                        }
                    }
                    childrenNodeContext.SelectedNode.Expand();
                    filesTreeNodes.Expand();
                }
            }
            else
            {
                // Not an email publisher node, so the next handler in the chain decides.
                Successor.UpdateChildrenNodes(childrenNodeContext);
            }
        }

        #endregion Public Methods
    }
}
