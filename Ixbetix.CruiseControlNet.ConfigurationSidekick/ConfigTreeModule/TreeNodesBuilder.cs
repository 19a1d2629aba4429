/*
 * Turns one CruiseControl configuration object into a Windows Forms TreeNode hierarchy for an
 * editor. Each node gets a display Text, a Name and, where it can be edited, a TreeNodeIndentity
 * Tag. Most builders create one node, fill it through the builders below them, add it to the
 * parent node they are given, and return it. Builders that guard an absent section return null and
 * add nothing. The builder never links the pieces itself: a caller first takes the root from
 * BuildCruiseControlNode, then passes that root to BuildInternalSecurityNode and
 * BuildProjectsNode, and that call order sets the order of the root's children. The only state is
 * the configuration given to the constructor, which every builder reads, and the last root node
 * built.
 */
using System;
using System.Windows.Forms;
using Ixbetix.CruiseControlNet.FacadeInterface;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    /// <summary>
    /// Builds the editor tree from one CruiseControl configuration. Every node with a Tag carries a
    /// TreeNodeIndentity whose key is a single id or several ids joined with '#'. Keys run from
    /// outermost to innermost, for example "projectId#publisherId#userId". Grouping nodes such as
    /// Users or Triggers carry no Tag.
    /// </summary>
    class TreeNodesBuilder
    {
        /// <summary>
        /// Set once by the constructor and only read afterwards. Every builder below the root reads
        /// from it, which is why those builders take parent nodes as parameters instead of the
        /// configuration.
        /// </summary>
        private CruiseControl CruiseControl { get; set; }

        /// <summary>
        /// Holds the last root made by BuildCruiseControlNode. No other builder reads it; they take
        /// the root as an argument instead.
        /// </summary>
        public TreeNode CruiseControlTreeNode { get; private set; }

        /// <summary>
        /// Only stores the configuration. No node is built here, and a null configuration is
        /// accepted; only BuildCruiseControlNode guards against it.
        /// </summary>
        public TreeNodesBuilder(CruiseControl cruiseControl)
        {
            CruiseControl = cruiseControl;
        }

        #region CruiseControl

        /// <summary>
        /// BuildCruiseControlNode
        /// </summary>
        public TreeNode BuildCruiseControlNode()
        {
            // With a null configuration no node is created and the property keeps its previous
            // value. A builder that never built a node therefore returns null here.
            if (CruiseControl != null)
            {
                // Each call makes a fresh, empty root and replaces the stored one. Children added
                // to an earlier root stay on that old node. Its key is empty because there is only
                // one root per configuration.
                CruiseControlTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_CruiseControl,
                    Name = Resource.TreeNode_CruiseControl,
                    Tag = new TreeNodeIndentity(TreeNodeType.CruiseControl, string.Empty),
                };
            }
            // The returned node has no children yet. The caller fills it by passing it to the
            // section builders.
            return CruiseControlTreeNode;
        }

        /// <summary>
        /// Takes the parent explicitly instead of reading CruiseControlTreeNode, so it adds to
        /// whatever node the caller passes.
        /// </summary>
        public TreeNode BuildInternalSecurityNode(TreeNode cruiseControlTreeNode)
        {
            // Stays null when the configuration has no internal security section, and that null is
            // what the caller gets back.
            TreeNode internalSecurityTreeNode = null;
            // Dereferences CruiseControl without a null check. Callers must have a non-null
            // configuration, as BuildCruiseControlNode checks for.
            if (CruiseControl.InternalSecurity != null)
            {
                // The key is empty like the root's, since a configuration holds at most one
                // internal security section to identify.
                internalSecurityTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_InternalSecurity,
                    Name = Resource.TreeNode_InternalSecurity,
                    Tag = new TreeNodeIndentity(TreeNodeType.InternalSecurity, string.Empty),
                };
                // The children are built before the node is attached to the root. Users come
                // before permissions here, and the insert at index 0 in BuildSecurityUsersNode
                // keeps that order.
                BuildSecurityUsersNode(internalSecurityTreeNode);
                BuildInternalPermissionsNode(internalSecurityTreeNode);
                // Added only when internal security is present. Null otherwise, and the root gets
                // no such child.
                cruiseControlTreeNode.Nodes.Add(internalSecurityTreeNode);
            }
            return internalSecurityTreeNode;
        }

        /// <summary>
        /// Reads CruiseControl.InternalSecurity without a check. It is only reached from
        /// BuildInternalSecurityNode after that section was found non-null, and other callers must
        /// ensure the same.
        /// </summary>
        public TreeNode BuildSecurityUsersNode(TreeNode internalSecurityTreeNode)
        {
            // Null is returned when the users list is null. An empty list still yields an empty
            // users grouping node, which has no Tag.
            TreeNode securityUsersTreeNode = null;
            if (CruiseControl.InternalSecurity.Users != null)
            {
                securityUsersTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_SecurityUsers,
                    Name = Resource.TreeNode_SecurityUsers,
                };
                // Each user is appended to the grouping node by BuildSecurityUserNode, so children
                // follow the list order.
                foreach (SecurityUser user in CruiseControl.InternalSecurity.Users)
                {
                    BuildSecurityUserNode(user, securityUsersTreeNode);
                }
                // Inserted at index 0 rather than appended, so the users node stays the first
                // child of the internal security node. BuildInternalSecurityNode builds users
                // before permissions, so this keeps that order whichever of the two is called
                // first.
                internalSecurityTreeNode.Nodes.Insert(0,securityUsersTreeNode);
            }
            return securityUsersTreeNode;
        }

        /// <summary>
        /// Text takes the form caption plus the user name in brackets, and Name is the bare user
        /// name. The user is dereferenced without a check, so list elements must be non-null.
        /// </summary>
        public TreeNode BuildSecurityUserNode(SecurityUser user, TreeNode securityUsersTreeNode)
        {
            TreeNode securityUserTreeNode = new TreeNode()
            {
                Text = String.Format("{0}[{1}]", Resource.TreeNode_SecurityUser, user.Name),
                Name = user.Name,
            };
            // The user type picks the TreeNodeType, and the key is just the user id. Internal
            // users are not nested in a project, so no prefix is needed.
            switch (user.Type)
            {
                case SecurityUserType.LdapUser:
                    // Users of a type matching no case get no Tag and are still added.
                    securityUserTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.LdapUser, user.Id.ToString());
                    break;
                case SecurityUserType.PasswordUser:
                    securityUserTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.PasswordUser, user.Id.ToString());
                    break;
                case SecurityUserType.UserName:
                    securityUserTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.UserName, user.Id.ToString());
                    break;
                default:
                    break;
            }
            // Appended in call order, so sibling users keep the order of the users list.
            securityUsersTreeNode.Nodes.Add(securityUserTreeNode);
            return securityUserTreeNode;
        }
        
        /// <summary>
        /// Also reads CruiseControl.InternalSecurity unchecked, so it has the same precondition as
        /// BuildSecurityUsersNode.
        /// </summary>
        public TreeNode BuildInternalPermissionsNode(TreeNode internalSecurityTreeNode)
        {
            // Stays null for a null permissions list. An empty list gives an empty permissions
            // grouping node without a Tag.
            TreeNode permissionsTreeNode = null;
            if (CruiseControl.InternalSecurity.Permissions != null)
            {
                permissionsTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Permissions,
                    Name = Resource.TreeNode_Permissions,
                };
                foreach (Permission permission in CruiseControl.InternalSecurity.Permissions)
                {
                    BuildInternalPermissionNode(permission, permissionsTreeNode);
                }
                // Appended, not inserted, so the permissions node follows the users node whenever
                // both exist.
                internalSecurityTreeNode.Nodes.Add(permissionsTreeNode);
            }
            return permissionsTreeNode;
        }

        /// <summary>
        /// Handles the configuration-wide permissions. Project permissions go through
        /// BuildPermissionNode instead, which adds the project id to every key.
        /// </summary>
        public TreeNode BuildInternalPermissionNode(Permission permission, TreeNode permissionsTreeNode)
        {
            // The node is added even when the type matches no case or the cast fails. In that case
            // it has empty Text, Name and Tag.
            TreeNode permissionTreeNode = new TreeNode();
            // The Type property picks the branch, and the as-cast then checks that the object has
            // the matching class.
            switch (permission.Type)
            {
                case PermissionType.Role:
                    // The as-cast gives null instead of throwing when the object is not a
                    // RolePermission.
                    RolePermission rolePermission = permission as RolePermission;
                    if (rolePermission != null)
                    {
                        permissionTreeNode.Text = String.Format("{0}[{1}]", Resource.TreeNode_RolePermission, rolePermission.Name);
                        permissionTreeNode.Name = Resource.TreeNode_RolePermission;
                        // The key is the bare permission id. BuildInternalUserNameNode later
                        // prefixes this same id to each user name key under it.
                        permissionTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.InternalRolePermission, rolePermission.Id.ToString());
                    }
                    // Runs for every Role-typed permission, even when the cast above failed and
                    // the node keeps empty text and no Tag.
                    BuildInternalUserNamesNode(rolePermission, permissionTreeNode);
                    break;
                case PermissionType.User:
                    // The cast gives null when a User-typed permission is not a UserPermission,
                    // and the node then stays empty.
                    UserPermission userPermission = permission as UserPermission;
                    if (userPermission != null)
                    {
                        // Text shows the permitted user inside the brackets. Name stays the shared
                        // caption, so user permission siblings are told apart only by Text and
                        // Tag.
                        permissionTreeNode.Text = String.Format("{0}[{1}]", Resource.TreeNode_UserPermission, userPermission.User);
                        permissionTreeNode.Name = Resource.TreeNode_UserPermission;
                        permissionTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.InternalUserPermission, userPermission.Id.ToString());
                    }
                    break;
                default:
                    break;
            }
            permissionsTreeNode.Nodes.Add(permissionTreeNode);
            return permissionTreeNode;
        }

        /// <summary>
        /// The user names grouping node carries no Tag, so selecting it resolves to no identity.
        /// </summary>
        public TreeNode BuildInternalUserNamesNode(RolePermission rolePermission, TreeNode permissionTreeNode)
        {
            TreeNode userNamesTreeNode = new TreeNode()
            {
                Text = Resource.TreeNode_UserNames,
                Name = Resource.TreeNode_UserNames,
            };
            // The user names grouping node is always added, even with no user names. In the
            // project tree, BuildProjectUserNamesNode omits it when the list is null.
            if (rolePermission.UserNames != null)
            {
                foreach (UserName userName in rolePermission.UserNames)
                {
                    // The permission id is passed down so each user name key is
                    // "permissionId#userNameId". That ties the entry to its role.
                    BuildInternalUserNameNode(userName, userNamesTreeNode, rolePermission.Id);
                }
            }
            permissionTreeNode.Nodes.Add(userNamesTreeNode);
            return userNamesTreeNode;
        }

        /// <summary>
        /// With the default Guid format both ids are 36 characters long, so the key is 36 + 1 + 36
        /// = 73 characters, for example "permissionId#userNameId".
        /// </summary>
        public TreeNode BuildInternalUserNameNode(UserName userName, TreeNode userNamesTreeNode, Guid permissionId)
        {
            TreeNode userNameTreeNode = new TreeNode()
            {
                Text = String.Format("{0}[{1}]", Resource.TreeNode_UserName, userName.Name),
                Name = userName.Name,
                Tag = new TreeNodeIndentity(TreeNodeType.InternalRolePermissonSecurityUser, 
                    String.Format("{0}#{1}", permissionId, userName.Id))
            };
            // Appended in list order under the grouping node passed in.
            userNamesTreeNode.Nodes.Add(userNameTreeNode);
            return userNameTreeNode;
        }

        /// <summary>
        /// BuildProjectsNode
        /// </summary>
        public void BuildProjectsNode(TreeNode cruiseControlTreeNode)
        {
            // A null project list adds nothing. The root node is still returned by
            // BuildCruiseControlNode.
            if (CruiseControl.Projects != null)
            {
                // Each project is added straight to the given root. There is no separate Projects
                // grouping node.
                foreach (Project project in CruiseControl.Projects)
                {
                    BuildProjectNode(project, cruiseControlTreeNode);
                }
            }
        }

        /// <summary>
        /// Builds one project subtree completely before attaching it to the root.
        /// </summary>
        public TreeNode BuildProjectNode(Project project, TreeNode cruiseControlTreeNode)
        {
            // Name is the same caption for every project, so a Name lookup cannot single out a
            // project. Only the Tag key, the bare project id, does that.
            TreeNode projectTreeNode = new TreeNode()
            {
                Text = String.Format("{0}[{1}]", Resource.TreeNode_Project, project.Name),
                Name = Resource.TreeNode_Project,
                Tag = new TreeNodeIndentity(TreeNodeType.Project, project.Id.ToString())
            };

            // Call order fixes the child order under a project: source control, security,
            // triggers, tasks, publishers. Each builder adds nothing when its section is absent.
            BuildSourceControlNode(project, projectTreeNode);
            // Each child builder receives the project and the project node, and adds its own node
            // only when it has something to build.
            BuildSecurityNode(project, projectTreeNode);
            BuildTriggersNode(project, projectTreeNode);
            BuildTasksNode(project, projectTreeNode);
            BuildPublishersNode(project, projectTreeNode);

            // Projects are appended after any children already on the root, such as the internal
            // security node.
            cruiseControlTreeNode.Nodes.Add(projectTreeNode);
            return projectTreeNode;
        }

        /// <summary>
        /// The security node's key is the bare project id, the same string the project and source
        /// control nodes use. Only the TreeNodeType tells the three apart.
        /// </summary>
        public TreeNode BuildSecurityNode(Project project,TreeNode projectTreeNode)
        {
            TreeNode securityTreeNode = null;
            // Stays null when the project has no security section.
            if (project.Security != null)
            {
                securityTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Security,
                    Name = Resource.TreeNode_Security,
                    Tag = new TreeNodeIndentity(TreeNodeType.ProjectSecurity, project.Id.ToString()),
                };

                // Only permission-based security gets children. The other types show as a bare
                // security node.
                switch (project.Security.Type)
                {
                    // Only this case has permissions to show, so only it builds child nodes.
                    case SecurityType.DefaultProjectSecurity:
                        BuildPermissionsNode(project, securityTreeNode);
                        break;
                    case SecurityType.InheritedProjectSecurity:
                        break;
                    case SecurityType.NullProjectSecurity:
                        break;
                    default:
                        break;
                }
                projectTreeNode.Nodes.Add(securityTreeNode);
            }
            return securityTreeNode;
        }

        /// <summary>
        /// Reads project.Security unchecked. It is only reached from BuildSecurityNode after that
        /// was found non-null.
        /// </summary>
        public TreeNode BuildPermissionsNode(Project project, TreeNode securityTreeNode)
        {
            TreeNode permissionsTreeNode = null;
            // A null permissions list gives null and no grouping node. An empty list gives an
            // empty one.
            if (project.Security.Permissions != null)
            {
                permissionsTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Permissions,
                    Name = Resource.TreeNode_Permissions,
                };

                foreach (Permission permission in project.Security.Permissions)
                {
                    // The project id is passed so each permission and user name key is prefixed
                    // with it.
                    BuildPermissionNode(permission, permissionsTreeNode, project.Id);
                }
                securityTreeNode.Nodes.Add(permissionsTreeNode);
            }
            return permissionsTreeNode;
        }
        /// <summary>
        /// Mirrors BuildInternalPermissionNode, but adds the project id to the keys and uses names
        /// instead of captions as node Names.
        /// </summary>
        public TreeNode BuildPermissionNode(Permission permission,TreeNode permissionsTreeNode,Guid projectId)
        {
            // As with internal permissions, the node is added even with no matching case, so an
            // unknown type shows as an empty child.
            TreeNode permissionTreeNode = new TreeNode();
            switch (permission.Type)
            {
                case PermissionType.Role:
                    // The as-cast gives null when the object is not a RolePermission, and then the
                    // branch below sets nothing.
                    RolePermission rolePermission = permission as RolePermission;
                    if ((rolePermission as RolePermission) != null)
                    {
                        permissionTreeNode.Text = String.Format("{0}[{1}]", Resource.TreeNode_RolePermission, rolePermission.Name);
                        // The node Name here is the role name, while the internal permission node
                        // uses the resource caption as its Name. Lookups by Name therefore differ
                        // between the two trees.
                        permissionTreeNode.Name = rolePermission.Name;
                        // Project permission keys are prefixed with the project id, so one
                        // permission id reused in two projects still gives distinct keys. Internal
                        // permissions use the bare id instead.
                        permissionTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.ProjectRolePermission, String.Format("{0}#{1}", projectId, rolePermission.Id));
                    }
                    // Called for every Role-typed permission, whether or not the cast above gave
                    // an object.
                    BuildProjectUserNamesNode(rolePermission, permissionTreeNode, projectId);
                    break;
                case PermissionType.User:
                    UserPermission userPermission = permission as UserPermission;
                    // As in the role branch, a failed cast leaves the node without Text, Name or
                    // Tag.
                    if ((userPermission as UserPermission) != null)
                    {
                        permissionTreeNode.Text = String.Format("{0}[{1}]", Resource.TreeNode_UserPermission, userPermission.User);
                        // Name is the permitted user, so sibling user permissions can be found by
                        // Name in this tree but not in the internal one.
                        permissionTreeNode.Name = userPermission.User;
                        permissionTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.ProjectUserPermission, String.Format("{0}#{1}", projectId, userPermission.Id));
                    }
                    break;
                default:
                    break;
            }
            permissionsTreeNode.Nodes.Add(permissionTreeNode);
            return permissionTreeNode;
        }

        /// <summary>
        /// Unlike BuildInternalUserNamesNode, this adds the grouping node only when the list
        /// exists.
        /// </summary>
        public TreeNode BuildProjectUserNamesNode(RolePermission rolePermission, TreeNode permissionTreeNode, Guid projectId)
        {
            TreeNode userNamesTreeNode = null;
            // Returns null and adds nothing when the list is null. An empty list still yields an
            // empty grouping node.
            if (rolePermission.UserNames != null)
            {
                userNamesTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_UserNames,
                    Name = Resource.TreeNode_UserNames,
                };
                foreach (UserName userName in rolePermission.UserNames)
                {
                    // Only the project id is passed, not the permission id, so each key here is
                    // "projectId#userNameId".
                    BuildProjectUserNameNode(userName, userNamesTreeNode, projectId);
                }
                permissionTreeNode.Nodes.Add(userNamesTreeNode);
            }
            return userNamesTreeNode;
        }

        /// <summary>
        /// Text follows the caption-plus-bracketed-name form, and Name is the bare user name, as in
        /// the internal tree.
        /// </summary>
        public TreeNode BuildProjectUserNameNode(UserName userName, TreeNode userNamesTreeNode, Guid projectId)
        {
            TreeNode userNameTreeNode = new TreeNode()
            {
                Text = String.Format("{0}[{1}]", Resource.TreeNode_UserName, userName.Name),
                Name = userName.Name,
                Tag = new TreeNodeIndentity(TreeNodeType.ProjcectRolePermissonSecurityUser, 
                    String.Format("{0}#{1}", projectId, userName.Id))
            };
            // Appended in list order under the grouping node.
            userNamesTreeNode.Nodes.Add(userNameTreeNode);
            return userNameTreeNode;
        }

        /// <summary>
        /// Only one source control block per project is shown. It is keyed by the project id alone,
        /// since it needs no id of its own.
        /// </summary>
        public TreeNode BuildSourceControlNode(Project project, TreeNode projectTreeNode)
        {
            TreeNode sourceControlTreeNode = null;
            if (project.SourceControl != null)
            {
                sourceControlTreeNode = new TreeNode()
                {
                     Tag = new TreeNodeIndentity(TreeNodeType.SourceControl, project.Id.ToString()),
                     Text = String.Format("{0}[{1}]",Resource.TreeNode_SourceControl,project.SourceControl.Type),
                     Name = project.SourceControl.Type.ToString()
                };
                projectTreeNode.Nodes.Add(sourceControlTreeNode);
            }
            return sourceControlTreeNode;
        }

        public TreeNode BuildTriggersNode(Project project, TreeNode projectTreeNode)
        {
            // Stays null when there are no triggers, and then the project gets no Triggers node.
            TreeNode triggersTreeNode = null;
            // Empty trigger, task and publisher lists produce no grouping node at all, the same as
            // null lists. This differs from the e-mail sections, which add an empty grouping node.
            if (project.Triggers != null && project.Triggers.Count != 0)
            {
                triggersTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Triggers,
                    Name = Resource.TreeNode_Triggers,
                };
                // Elements may be null here. BuildTriggerNode checks each one and skips nulls
                // without adding a node.
                foreach (Trigger trigger in project.Triggers)
                {
                    BuildTriggerNode(trigger, triggersTreeNode, project.Id);
                }
                projectTreeNode.Nodes.Add(triggersTreeNode);
            }
            return triggersTreeNode;
        }

        /// <summary>
        /// Returns null and adds nothing for a null trigger. Otherwise it always adds exactly one
        /// node.
        /// </summary>
        public TreeNode BuildTriggerNode(Trigger trigger, TreeNode triggersTreeNode, Guid projectId)
        {
            TreeNode triggerTreeNode = null;
            if (trigger != null)
            {
                triggerTreeNode = new TreeNode();
                // Text and Name are both the trigger type caption. Two interval triggers therefore
                // look alike, and only their keys differ.
                switch (trigger.Type)
                {
                    case TriggerType.IntervalTrigger:
                        triggerTreeNode.Text = Resource.TreeNode_IntervalTrigger;
                        triggerTreeNode.Name = Resource.TreeNode_IntervalTrigger;
                        break;
                    case TriggerType.CronTrigger:
                        triggerTreeNode.Text = Resource.TreeNode_CronTrigger;
                        triggerTreeNode.Name = Resource.TreeNode_CronTrigger;
                        break;
                    default:
                        break;
                }
                // The Tag is set even when the trigger type matches no case. The node is then
                // added with empty text but a valid "projectId#triggerId" key.
                triggerTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.Trigger, 
                    String.Format("{0}#{1}", projectId, trigger.Id));
                triggersTreeNode.Nodes.Add(triggerTreeNode);
            }
            return triggerTreeNode;
        }

        public TreeNode BuildTasksNode(Project project, TreeNode projectTreeNode)
        {
            TreeNode tasksTreeNode = null;
            // Same rule as triggers: both null and empty lists produce no Tasks grouping node.
            if (project.Tasks != null && project.Tasks.Count != 0)
            {
                tasksTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Tasks,
                    Name = Resource.TreeNode_Tasks,
                };
                foreach (CruiseControlNet.FacadeInterface.ConfigurationModule.Task task in project.Tasks)
                {
                    // Each task is keyed under the project id. NUnit tasks also pass that id down
                    // to their assemblies.
                    BuildTaskNode(task, tasksTreeNode, project.Id);
                }
                projectTreeNode.Nodes.Add(tasksTreeNode);
            }
            return tasksTreeNode;
        }
        /// <summary>
        /// Returns null for a null task. Otherwise it adds one node whose Tag depends on the type
        /// branch taken.
        /// </summary>
        public TreeNode BuildTaskNode(CruiseControlNet.FacadeInterface.ConfigurationModule.Task task, TreeNode tasksTreeNode, Guid projectId)
        {
            TreeNode taskTreeNode = null;
            if (task != null)
            {
                taskTreeNode = new TreeNode();
                // Each known type sets Text, Name and a "projectId#taskId" key with its own
                // TreeNodeType. Only NUnit builds children.
                switch (task.Type)
                {
                    case TaskType.MSBuild:
                        taskTreeNode.Text = Resource.TreeNode_MSBuild;
                        taskTreeNode.Name = Resource.TreeNode_MSBuild;
                        taskTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.MSBuildTask, 
                            String.Format("{0}#{1}", projectId, task.Id));
                        break;
                    case TaskType.NUnit:
                        taskTreeNode.Text = Resource.TreeNode_NUnit;
                        taskTreeNode.Name = Resource.TreeNode_NUnit;
                        taskTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.NUnitTask, 
                            String.Format("{0}#{1}", projectId, task.Id));
                        // The cast yields null when the task object is not an NUnit instance, and
                        // BuildAssemblysNode then adds nothing.
                        BuildAssemblysNode(task as NUnit, taskTreeNode, projectId, task.Id);
                        break;
                    case TaskType.Exec:
                        taskTreeNode.Text = Resource.TreeNode_Exec;
                        taskTreeNode.Name = Resource.TreeNode_Exec;
                        taskTreeNode.Tag = new TreeNodeIndentity(TreeNodeType.ExecTask, 
                            String.Format("{0}#{1}", projectId, task.Id));
                        break;
                    default:
                        break;
                }
                // Added even when the type matches no case, and then it has no Text and no Tag.
                tasksTreeNode.Nodes.Add(taskTreeNode);
            }
            return taskTreeNode;
        }

        /// <summary>
        /// The NUnit argument may be null. Then nothing is added, so a task that fails the cast
        /// shows no Assemblies node.
        /// </summary>
        public TreeNode BuildAssemblysNode(NUnit nunit, TreeNode taskTreeNode, Guid projectId, Guid taskId)
        {
            TreeNode assemblysTreeNode = null;
            if (nunit != null)
            {
                assemblysTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Assemblies,
                    Name = Resource.TreeNode_Assemblies
                };
                // A null assemblies list still leaves an empty Assemblies grouping node under the
                // task.
                if (nunit.Assemblies != null)
                {
                    foreach (Assembly assembly in nunit.Assemblies)
                    {
                        // Both the project id and the task id are passed, giving each assembly a
                        // three-part key.
                        BuildAssemblyNode(assembly, assemblysTreeNode, projectId, taskId);
                    }
                }
                taskTreeNode.Nodes.Add(assemblysTreeNode);
            }
            return assemblysTreeNode;
        }

        /// <summary>
        /// Text and Name are the same caption for every assembly. Only the tooltip, the assembly's
        /// text, and the Tag tell siblings apart.
        /// </summary>
        public TreeNode BuildAssemblyNode(Assembly assembly, TreeNode assemblysTreeNode, Guid projectId, Guid taskId)
        {
            TreeNode assemblyTreeNode = null;
            if (assembly != null)
            {
                assemblyTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Assembly,
                    Name = Resource.TreeNode_Assembly,
                    ToolTipText = assembly.Text,
                    Tag = new TreeNodeIndentity(TreeNodeType.Assembly, 
                        String.Format("{0}#{1}#{2}", projectId, taskId, assembly.Id))
                };
                assemblysTreeNode.Nodes.Add(assemblyTreeNode);
            }
            return assemblyTreeNode;
        }

        public TreeNode BuildPublishersNode(Project project, TreeNode projectTreeNode)
        {
            TreeNode publishersTreeNode = null;
            // Null and empty publisher lists both skip the Publishers grouping node, as triggers
            // and tasks do.
            if (project.Publishers != null && project.Publishers.Count != 0)
            {
                publishersTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Publishers,
                    Name = Resource.TreeNode_Publishers,
                };
                // publisher.Type is read before any null check, so list elements must be non-null.
                // The checks inside the builders come too late to guard this.
                foreach (Publisher publisher in project.Publishers)
                {
                    // Publishers of any other type are skipped and get no node.
                    switch (publisher.Type)
                    {
                        case PublisherType.XmlLogger:
                            // The project id is passed so every publisher key is prefixed with it.
                            BuildXmlLoggerNode(publisher, publishersTreeNode, project.Id);
                            break;
                        case PublisherType.Email:
                            BuildEmailNode(publisher, publishersTreeNode, project.Id);
                            break;
                        case PublisherType.ArtifactCleanup:
                            BuildArtifactCleanupNode(publisher, publishersTreeNode, project.Id);
                            break;
                        default:
                            break;
                    }
                }
                projectTreeNode.Nodes.Add(publishersTreeNode);
            }
            return publishersTreeNode;
        }

        /// <summary>
        /// This uses the general Publisher node type, as artifact cleanup does. The two are told
        /// apart by Text and Name, not by TreeNodeType.
        /// </summary>
        public TreeNode BuildXmlLoggerNode(Publisher publisher, TreeNode publishersTreeNode, Guid projectId)
        {
            // XML logger publishers get no children. All their settings live behind the single
            // keyed node.
            TreeNode xmlLoggerTreeNode = new TreeNode()
            {
                Text = Resource.TreeNode_XmlLogger,
                Name = Resource.TreeNode_XmlLogger,
                Tag = new TreeNodeIndentity(TreeNodeType.Publisher,
                    String.Format("{0}#{1}", projectId, publisher.Id))
            };
            publishersTreeNode.Nodes.Add(xmlLoggerTreeNode);
            return xmlLoggerTreeNode;
        }

        /// <summary>
        /// Unlike the other publishers, e-mail gets its own TreeNodeType and a subtree of settings.
        /// </summary>
        public TreeNode BuildEmailNode(Publisher publisher, TreeNode publishersTreeNode, Guid projectId)
        {
            TreeNode emailTreeNode = null;
            // The caller has already read publisher.Type, so this check only matters when the
            // method is called directly.
            if (publisher != null)
            {
                emailTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Email,
                    Name = Resource.TreeNode_Email,
                    Tag = new TreeNodeIndentity(TreeNodeType.EmailPublisher, 
                        String.Format("{0}#{1}", projectId, publisher.Id))
                };

                // The cast yields null when the publisher is not an Email. Each child builder
                // below then returns null, so the e-mail node is added with no children.
                Email email =  publisher as Email;
                // Call order fixes the child order: users, groups, modifier notification types,
                // subject settings, XSL files.
                BuildUsersNode(email, emailTreeNode, projectId);
                BuildGroupsNode(email, emailTreeNode, projectId);
                BuildModifierNotificationTypesNode(email, emailTreeNode);
                BuildSubjectSettingsNode(email, emailTreeNode, projectId);
                BuildXslFilesNode(email, emailTreeNode, projectId);
                // The e-mail node is attached only after all five child sections are built.
                publishersTreeNode.Nodes.Add(emailTreeNode);
            }
            return emailTreeNode;
        }

        /// <summary>
        /// Creates the Users grouping node whenever an e-mail object exists. A null or empty users
        /// list leaves it empty rather than omitted.
        /// </summary>
        public TreeNode BuildUsersNode(Email email, TreeNode emailTreeNode, Guid projectId)
        {
            TreeNode usersTreeNode = null;
            if (email != null)
            {
                // The grouping node has no Tag. Individual users carry the keys.
                usersTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Users,
                    Name = Resource.TreeNode_Users,
                };
                if (email.Users != null)
                {
                    foreach (User user in email.Users)
                    {
                        // Users, groups, subjects and files all use the key
                        // "projectId#emailId#itemId". Their TreeNodeType is what tells them apart.
                        BuildUserNode(user, usersTreeNode, projectId, email.Id);
                    }
                }
                emailTreeNode.Nodes.Add(usersTreeNode);
            }
            return usersTreeNode;
        }

        /// <summary>
        /// publisherId receives the e-mail object's id, which forms the middle part of the key.
        /// </summary>
        public TreeNode BuildUserNode(User user, TreeNode usersTreeNode, Guid projectId, Guid publisherId)
        {
            // Null users are skipped and yield null. Others are appended in list order.
            TreeNode userTreeNode = null;
            if (user != null)
            {
                userTreeNode = new TreeNode()
                {
                    Text = String.Format("{0}[{1}]", Resource.TreeNode_User, user.Name),
                    Name = user.Name,
                    Tag = new TreeNodeIndentity(TreeNodeType.EmailUser,
                        String.Format("{0}#{1}#{2}", projectId, publisherId, user.Id))
                };
                usersTreeNode.Nodes.Add(userTreeNode);
            }
            return userTreeNode;
        }

        /// <summary>
        /// Unlike the users grouping node, this one carries a Tag keyed "projectId#emailId", so the
        /// groups collection itself can be resolved.
        /// </summary>
        public TreeNode BuildGroupsNode(Email email, TreeNode emailTreeNode, Guid projectId)
        {
            TreeNode groupsTreeNode = null;
            if (email != null)
            {
                groupsTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Groups,
                    Name = Resource.TreeNode_Groups,
                    Tag = new TreeNodeIndentity(TreeNodeType.EmailGroups,
                    String.Format("{0}#{1}", projectId, email.Id))
                };
                // A null groups list leaves the Groups node empty but present.
                if (email.Groups != null)
                {
                    foreach (Group group in email.Groups)
                    {
                        // The e-mail id is passed as the middle key part, the same as for users,
                        // subjects and files.
                        BuildGroupNode(group, groupsTreeNode, projectId, email.Id);
                    }
                }
                emailTreeNode.Nodes.Add(groupsTreeNode);
            }
            return groupsTreeNode;
        }

        /// <summary>
        /// Skips null groups. Otherwise the group node is built with its notifications before it is
        /// attached.
        /// </summary>
        public TreeNode BuildGroupNode(Group group, TreeNode groupsTreeNode, Guid projectId, Guid publisherId)
        {
            TreeNode groupTreeNode = null;
            if (group != null)
            {
                groupTreeNode = new TreeNode()
                {
                    Text = String.Format("{0}[{1}]", Resource.TreeNode_Group, group.Name),
                    Name = group.Name,
                    Tag = new TreeNodeIndentity(TreeNodeType.EmailGroup,
                    String.Format("{0}#{1}#{2}", projectId, publisherId, group.Id))
                };

                // Notifications are nested under each group, while modifier notification types
                // hang directly off the e-mail node. Both reuse BuildNotificationTypeNode.
                BuildNotificationsNode(group, groupTreeNode, projectId);
                groupsTreeNode.Nodes.Add(groupTreeNode);
            }
            return groupTreeNode;
        }

        /// <summary>
        /// The caller has already checked for a null group, so this check only matters when the
        /// method is called directly.
        /// </summary>
        public TreeNode BuildNotificationsNode(Group group, TreeNode groupTreeNode, Guid projectId)
        {
            TreeNode notificationsTreeNode = null;
            if (group != null)
            {
                notificationsTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Notifications,
                    Name = Resource.TreeNode_Notifications,
                };
                // A null notifications list leaves an empty Notifications node under the group.
                if (group.Notifications != null)
                {
                    foreach (NotificationType notificationType in group.Notifications)
                    {
                        BuildNotificationTypeNode(notificationType, notificationsTreeNode);
                    }
                }
                groupTreeNode.Nodes.Add(notificationsTreeNode);
            }
            return notificationsTreeNode;
        }

        /// <summary>
        /// Takes no project id, because the notification type nodes it creates carry no key.
        /// </summary>
        public TreeNode BuildModifierNotificationTypesNode(Email email, TreeNode emailTreeNode)
        {
            TreeNode modifiersTreeNode = null;
            if (email != null)
            {
                modifiersTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_ModifierNotificationTypes,
                    Name = Resource.TreeNode_ModifierNotificationTypes,
                };
                // A null list still leaves the grouping node in place, as the other e-mail
                // sections do.
                if (email.ModifierNotificationTypes != null)
                {
                    foreach (NotificationType notificationType in email.ModifierNotificationTypes)
                    {
                        BuildNotificationTypeNode(notificationType, modifiersTreeNode);
                    }
                }
                emailTreeNode.Nodes.Add(modifiersTreeNode);
            }
            return modifiersTreeNode;
        }
        /// <summary>
        /// Shared by group notifications and e-mail modifier types. The node goes under whichever
        /// parent is passed.
        /// </summary>
        public TreeNode BuildNotificationTypeNode(NotificationType notificationType, TreeNode notificationsTreeNode)
        {
            // Notification type nodes carry no Tag, so they cannot be resolved by identity. Text
            // and Name are the same formatted string, for example caption plus "[Failed]" if the
            // enum value were Failed.
            TreeNode notificationTypeTreeNode = new TreeNode()
            {
                Text = String.Format("{0}[{1}]", Resource.TreeNode_NotificationType, notificationType),
                Name = String.Format("{0}[{1}]", Resource.TreeNode_NotificationType, notificationType),
            };
            notificationsTreeNode.Nodes.Add(notificationTypeTreeNode);
            return notificationTypeTreeNode;
        }
        /// <summary>
        /// Subject settings follow the pattern of the other e-mail sections: a grouping node
        /// without a Tag, present even when the list is null.
        /// </summary>
        public TreeNode BuildSubjectSettingsNode(Email email, TreeNode emailTreeNode, Guid projectId)
        {
            TreeNode subjectSettingsTreeNode = null;
            if (email != null)
            {
                subjectSettingsTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_SubjectSettings,
                    Name = Resource.TreeNode_SubjectSettings,
                };
                if (email.SubjectSettings != null)
                {
                    // Each subject is keyed by project, e-mail and subject id.
                    foreach (Subject subject in email.SubjectSettings)
                    {
                        BuildSubjectNode(subject, subjectSettingsTreeNode, projectId, email.Id);
                    }
                }
                emailTreeNode.Nodes.Add(subjectSettingsTreeNode);
            }
            return subjectSettingsTreeNode;
        }
        /// <summary>
        /// Text and Name are the same caption for all subjects. The tooltip shows the build result
        /// type and the subject value in the form type[value].
        /// </summary>
        public TreeNode BuildSubjectNode(Subject subject, TreeNode subjectSettingsTreeNode, Guid projectId, Guid emailId)
        {
            TreeNode subjectTreeNode = null;
            if (subject != null)
            {
                subjectTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_Subject,
                    Name = Resource.TreeNode_Subject,
                    ToolTipText = String.Format("{0}[{1}]",subject.BuildResultType,subject.Value),
                    Tag = new TreeNodeIndentity(TreeNodeType.Subject, 
                        String.Format("{0}#{1}#{2}", projectId, emailId,subject.Id))
                };
                // Null subjects are skipped, and the others keep list order.
                subjectSettingsTreeNode.Nodes.Add(subjectTreeNode);
            }
            return subjectTreeNode;
        }
        /// <summary>
        /// XSL files are the last e-mail section, so their node is the e-mail node's final child.
        /// </summary>
        public TreeNode BuildXslFilesNode(Email email, TreeNode emailTreeNode, Guid projectId)
        {
            TreeNode xslFilesTreeNode = null;
            if (email != null)
            {
                xslFilesTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_XslFiles,
                    Name = Resource.TreeNode_XslFiles,
                };
                if (email.XslFiles != null)
                {
                    foreach (XslFile file in email.XslFiles)
                    {
                        // Each file node gets a three-part key made from the project id, the
                        // e-mail id and the file id.
                        BuildFileNode(file, xslFilesTreeNode, projectId, email.Id);
                    }
                }
                emailTreeNode.Nodes.Add(xslFilesTreeNode);
            }
            return xslFilesTreeNode;
        }

        /// <summary>
        /// Text and Name are a fixed caption. The file's text appears only as the tooltip, and the
        /// Tag distinguishes siblings.
        /// </summary>
        public TreeNode BuildFileNode(XslFile file, TreeNode xslFilesTreeNode, Guid projectId, Guid emailId)
        {
            TreeNode fileTreeNode = null;
            if (file != null)
            {
                fileTreeNode = new TreeNode()
                {
                    Text = Resource.TreeNode_File,
                    Name = Resource.TreeNode_File,
                    ToolTipText = file.Text,
                    Tag = new TreeNodeIndentity(TreeNodeType.XslFile, 
                        String.Format("{0}#{1}#{2}", projectId, emailId, file.Id))
                };
                xslFilesTreeNode.Nodes.Add(fileTreeNode);
            }
            return fileTreeNode;
        }
        /// <summary>
        /// Like the XML logger, artifact cleanup gets a single childless node with the general
        /// Publisher type and a "projectId#publisherId" key.
        /// </summary>
        public TreeNode BuildArtifactCleanupNode(Publisher publisher, TreeNode publishersTreeNode, Guid projectId)
        {
            TreeNode artifactCleanupTreeNode = new TreeNode()
            {
                Text = Resource.TreeNode_ArtifactCleanup,
                Name = Resource.TreeNode_ArtifactCleanup,
                Tag = new TreeNodeIndentity(TreeNodeType.Publisher,
                    String.Format("{0}#{1}", projectId, publisher.Id))
            };
            // Appended, so publisher nodes follow the order of the publishers list, except types
            // that are skipped.
            publishersTreeNode.Nodes.Add(artifactCleanupTreeNode);
            return artifactCleanupTreeNode;
        }
        #endregion

    }
}
