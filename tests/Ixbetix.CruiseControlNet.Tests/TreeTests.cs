/*
 * Builds the tree for the configuration from Fixture.LoadFullConfiguration with TreeDirector, then
 * checks the tree's shape: node Names, Texts, ToolTipTexts and child order. The second test runs
 * nodes through TreeNodeProcessChain, using the same CruiseControl instance that built the tree.
 * Each listed node must return exactly its configuration object, and every other node must return
 * null. AllNodes walks the whole tree so that no unlisted node escapes that null check.
 */
using System.Linq;
using System.Windows.Forms;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Xunit;
using R = Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources.Resource;

namespace Ixbetix.CruiseControlNet.Tests
{
    public class TreeTests
    {
        [Fact]
        public void OpenShowsEveryElementOfTheConfigurationInTheTree()
        {
            // Every literal below ("alice", "builders", "devs", "Alpha.Tests.dll" and so on) comes
            // from the fixture's configuration, so changing the fixture means changing these
            // expectations.
            TreeNode root = new TreeDirector(Fixture.LoadFullConfiguration()).Load();

            Assert.Equal(R.TreeNode_CruiseControl, root.Text);
            // The order is checked as well: the internal security node comes first, then one node
            // per project. The second test shows that Nodes[1] is Projects[0] and Nodes[2] is
            // Projects[1].
            Assert.Equal(new[] { R.TreeNode_InternalSecurity, R.TreeNode_Project, R.TreeNode_Project },
                         root.Nodes.Cast<TreeNode>().Select(node => node.Name));
            Assert.Equal(3, Fixture.Node(root, R.TreeNode_InternalSecurity, R.TreeNode_SecurityUsers).Nodes.Count);
            Assert.Equal("alice", Fixture.Node(root, R.TreeNode_InternalSecurity, R.TreeNode_Permissions,
                                               R.TreeNode_RolePermission, R.TreeNode_UserNames).Nodes[0].Name);
            // Only the lookup of this path is performed here; its result is not checked.
            Fixture.Node(root, R.TreeNode_InternalSecurity, R.TreeNode_Permissions, R.TreeNode_UserPermission);

            TreeNode project = Fixture.Node(root, R.TreeNode_Project);
            // The source control node is named "SVN", a literal rather than a resource string, and
            // it comes before the resource-named folders.
            Assert.Equal(new[] { "SVN", R.TreeNode_Security, R.TreeNode_Triggers, R.TreeNode_Tasks, R.TreeNode_Publishers },
                         project.Nodes.Cast<TreeNode>().Select(node => node.Name));
            // Under a project's permissions, "builders" has a UserNames folder holding "carol",
            // while "carol" also appears directly as a second permission.
            Fixture.Node(project, R.TreeNode_Security, R.TreeNode_Permissions, "builders", R.TreeNode_UserNames, "carol");
            Fixture.Node(project, R.TreeNode_Security, R.TreeNode_Permissions, "carol");
            // Triggers, tasks and publishers are compared by Text, whereas the folders above are
            // compared by Name.
            Assert.Equal(new[] { R.TreeNode_IntervalTrigger, R.TreeNode_CronTrigger },
                         Fixture.Node(project, R.TreeNode_Triggers).Nodes.Cast<TreeNode>().Select(node => node.Text));
            Assert.Equal(new[] { R.TreeNode_MSBuild, R.TreeNode_NUnit, R.TreeNode_Exec },
                         Fixture.Node(project, R.TreeNode_Tasks).Nodes.Cast<TreeNode>().Select(node => node.Text));
            // The assembly's file name is kept in the ToolTipText, not in the Text.
            Assert.Equal("Alpha.Tests.dll", Fixture.Node(project, R.TreeNode_Tasks, R.TreeNode_NUnit, R.TreeNode_Assemblies,
                                                         R.TreeNode_Assembly).ToolTipText);
            Assert.Equal(new[] { R.TreeNode_XmlLogger, R.TreeNode_Email, R.TreeNode_ArtifactCleanup },
                         Fixture.Node(project, R.TreeNode_Publishers).Nodes.Cast<TreeNode>().Select(node => node.Text));

            TreeNode email = Fixture.Node(project, R.TreeNode_Publishers, R.TreeNode_Email);
            Assert.Equal(new[] { R.TreeNode_Users, R.TreeNode_Groups, R.TreeNode_ModifierNotificationTypes, R.TreeNode_SubjectSettings, R.TreeNode_XslFiles },
                         email.Nodes.Cast<TreeNode>().Select(node => node.Name));
            Fixture.Node(email, R.TreeNode_Users, "alice");
            // The notification type resource text is followed by the value in brackets, for
            // example the resource text plus "[Failed]".
            Assert.Equal(string.Format("{0}[Failed]", R.TreeNode_NotificationType),
                         Fixture.Node(email, R.TreeNode_Groups, "devs", R.TreeNode_Notifications).Nodes[0].Text);
            Assert.Equal(string.Format("{0}[Change]", R.TreeNode_NotificationType),
                         Fixture.Node(email, R.TreeNode_ModifierNotificationTypes).Nodes[0].Text);
            // The tooltip joins the two subject values as first[second]: "Broken" and "Alpha is
            // broken" give "Broken[Alpha is broken]".
            Assert.Equal("Broken[Alpha is broken]", Fixture.Node(email, R.TreeNode_SubjectSettings, R.TreeNode_Subject).ToolTipText);
            Assert.Equal(@"xsl\header.xsl", Fixture.Node(email, R.TreeNode_XslFiles, R.TreeNode_File).ToolTipText);

            // A project without triggers, tasks or publishers gets no folders for them.
            Assert.Empty(root.Nodes[2].Nodes);
        }

        [Fact]
        public void SelectingANodeShowsItsElementOfTheLoadedConfigurationAndAGroupingNodeShowsNothing()
        {
            // One instance is shared by TreeDirector and every GetPropertiesContext, so that
            // Assert.Same can compare by identity.
            CruiseControl cruiseControl = Fixture.LoadFullConfiguration();
            TreeNode root = new TreeDirector(cruiseControl).Load();
            InternalSecurity security = cruiseControl.InternalSecurity;
            Project alpha = cruiseControl.Projects[0];
            // These casts depend on the fixture's order: Publishers[1] must be an Email and
            // Tasks[1] an NUnit.
            var email = (Email)alpha.Publishers[1];
            var nunit = (NUnit)alpha.Tasks[1];
            var rolePermission = (RolePermission)security.Permissions[0];

            TreeNode internalSecurity = Fixture.Node(root, R.TreeNode_InternalSecurity);
            // Both project nodes have the same Name, so this takes the first by index rather than
            // by a name lookup.
            TreeNode project = root.Nodes[1];
            TreeNode emailNode = Fixture.Node(project, R.TreeNode_Publishers, R.TreeNode_Email);
            // Element is typed as object so that all entries share one anonymous type. The list
            // holds exactly the nodes that must yield an element; any node left off it is expected
            // to yield null.
            var expected = new[]
            {
                new { Node = root, Element = (object)cruiseControl },
                new { Node = internalSecurity, Element = (object)security },
                new { Node = Fixture.Node(internalSecurity, R.TreeNode_SecurityUsers, "alice"), Element = (object)security.Users[0] },
                new { Node = Fixture.Node(internalSecurity, R.TreeNode_SecurityUsers, "bob"), Element = (object)security.Users[1] },
                new { Node = Fixture.Node(internalSecurity, R.TreeNode_SecurityUsers, "carol"), Element = (object)security.Users[2] },
                new { Node = Fixture.Node(internalSecurity, R.TreeNode_Permissions, R.TreeNode_RolePermission), Element = (object)rolePermission },
                new { Node = Fixture.Node(internalSecurity, R.TreeNode_Permissions, R.TreeNode_UserPermission), Element = (object)security.Permissions[1] },
                new { Node = Fixture.Node(internalSecurity, R.TreeNode_Permissions, R.TreeNode_RolePermission, R.TreeNode_UserNames, "alice"), Element = (object)rolePermission.UserNames[0] },
                new { Node = project, Element = (object)alpha },
                new { Node = root.Nodes[2], Element = (object)cruiseControl.Projects[1] },
                new { Node = Fixture.Node(project, "SVN"), Element = (object)alpha.SourceControl },
                new { Node = Fixture.Node(project, R.TreeNode_Security), Element = (object)alpha.Security },
                new { Node = Fixture.Node(project, R.TreeNode_Security, R.TreeNode_Permissions, "builders"), Element = (object)alpha.Security.Permissions[0] },
                new { Node = Fixture.Node(project, R.TreeNode_Security, R.TreeNode_Permissions, "carol"), Element = (object)alpha.Security.Permissions[1] },
                new { Node = Fixture.Node(project, R.TreeNode_Triggers, R.TreeNode_IntervalTrigger), Element = (object)alpha.Triggers[0] },
                new { Node = Fixture.Node(project, R.TreeNode_Triggers, R.TreeNode_CronTrigger), Element = (object)alpha.Triggers[1] },
                new { Node = Fixture.Node(project, R.TreeNode_Tasks, R.TreeNode_MSBuild), Element = (object)alpha.Tasks[0] },
                new { Node = Fixture.Node(project, R.TreeNode_Tasks, R.TreeNode_NUnit), Element = (object)nunit },
                new { Node = Fixture.Node(project, R.TreeNode_Tasks, R.TreeNode_Exec), Element = (object)alpha.Tasks[2] },
                new { Node = Fixture.Node(project, R.TreeNode_Tasks, R.TreeNode_NUnit, R.TreeNode_Assemblies, R.TreeNode_Assembly), Element = (object)nunit.Assemblies[0] },
                new { Node = Fixture.Node(project, R.TreeNode_Publishers, R.TreeNode_XmlLogger), Element = (object)alpha.Publishers[0] },
                new { Node = emailNode, Element = (object)email },
                new { Node = Fixture.Node(project, R.TreeNode_Publishers, R.TreeNode_ArtifactCleanup), Element = (object)alpha.Publishers[2] },
                new { Node = Fixture.Node(emailNode, R.TreeNode_Users, "alice"), Element = (object)email.Users[0] },
                new { Node = Fixture.Node(emailNode, R.TreeNode_Groups, "devs"), Element = (object)email.Groups[0] },
                new { Node = Fixture.Node(emailNode, R.TreeNode_SubjectSettings, R.TreeNode_Subject), Element = (object)email.SubjectSettings[0] },
                new { Node = Fixture.Node(emailNode, R.TreeNode_XslFiles, R.TreeNode_File), Element = (object)email.XslFiles[0] },
            };

            // One chain serves every lookup; only the context changes per node.
            IGetPropertiesHandler chain = TreeNodeProcessChain.GetChain();
            foreach (var pair in expected)
            {
                // Assert.Same demands the very object held in cruiseControl, so an equal copy
                // would fail.
                Assert.Same(pair.Element, chain.GetPropertiesObject(new GetPropertiesContext(pair.Node, cruiseControl)));
            }
            // The nodes left out are the grouping folders, such as Triggers, Tasks, Permissions,
            // UserNames and Notifications. A TreeNode is matched against the list by reference.
            foreach (TreeNode node in AllNodes(root).Where(node => expected.All(pair => pair.Node != node)))
            {
                Assert.Null(chain.GetPropertiesObject(new GetPropertiesContext(node, cruiseControl)));
            }
        }

        /// <summary>
        /// Preorder traversal: the node itself comes first, then each child's subtree in order. For
        /// example, the root is followed by the internal security node and all its descendants,
        /// then by each project.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> AllNodes(TreeNode node)
        {
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(AllNodes));
        }
    }
}
