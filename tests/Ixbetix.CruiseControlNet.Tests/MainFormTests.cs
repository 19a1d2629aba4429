/*
 * Starts the main window as the program does and shows it without entering a message loop, then
 * checks its controls through Field, which reads MainForm's private fields by name. The menu tests
 * click File > New and its single template. That loads a configuration into the IOC
 * "Configuration" object that Fixture also reads, so the tests see the same CruiseControl the form
 * edits.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixbetix.CruiseControlNet.ConfigurationSidekick;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.Infrastructure.Control;
using Xunit;
using R = Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources.Resource;

namespace Ixbetix.CruiseControlNet.Tests
{
    /// <summary>
    /// The main window as the program starts it, shown but never with a modal dialog.
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void TheMainWindowOpensWithTheTreeThePropertyGridAndTheFileMenu()
        {
            using (var form = new MainForm())
            {
                form.Show();

                Assert.Equal("Cruise Control Net Configuration Sidekick", form.Text);
                // The order of the File items matters: the other tests reach New as
                // DropDownItems[2].
                Assert.Equal(new[] { "Open", "Save", "New" }, FileMenu(form).DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
                Assert.True(Field<TreeView>(form, "ConfigTreeView").Visible);
                Assert.True(Field<PropertyGrid>(form, "ConfigElementPropertyGrid").Visible);
            }
        }

        [Fact]
        public void ChoosingATemplateUnderNewLoadsItsFileIntoTheTree()
        {
            using (var form = new MainForm())
            {
                form.Show();
                var newMenu = (ToolStripMenuItem)FileMenu(form).DropDownItems[2];
                // Single fails if New offers anything other than one template.
                ToolStripItem template = newMenu.DropDownItems.Cast<ToolStripItem>().Single();

                template.PerformClick();

                Assert.Equal("Project", template.Text);
                TreeView tree = Field<TreeView>(form, "ConfigTreeView");
                Assert.Equal(R.TreeNode_CruiseControl, tree.Nodes[0].Text);
                Assert.Equal(string.Format("{0}[NewProject]", R.TreeNode_Project), tree.Nodes[0].Nodes[0].Text);
                Assert.Equal("NewProject", Fixture.Configuration.CruiseControl.Projects.Single().Name);
            }
        }

        [Fact]
        public void TheGridEditsTheLiveElementAndACollectionEditRebuildsTheTreeAndMarksTheFormChanged()
        {
            using (var form = new MainForm())
            {
                form.Show();
                ((ToolStripMenuItem)FileMenu(form).DropDownItems[2]).DropDownItems[0].PerformClick();
                TreeView tree = Field<TreeView>(form, "ConfigTreeView");
                PropertyGrid grid = Field<PropertyGrid>(form, "ConfigElementPropertyGrid");

                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Project project = Fixture.Configuration.CruiseControl.Projects[0];
                // Selecting the project node puts the live Project object itself into the grid.
                Assert.Same(project, grid.SelectedObject);
                // IsPropertyChanged, read through its backing field, is still false right after a
                // template is loaded.
                Assert.False(Field<bool>(form, "<IsPropertyChanged>k__BackingField"));

                // What the collection editor does when it closes with OK on the project's Triggers.
                project.Triggers.Add(new CronTrigger());
                // The getter of ValueChangedEvent is reached by reflection; calling the handler it
                // returns, with the edited list in its event arguments, is what the editor does on
                // OK.
                var valueChanged = (MultipleTypeCollectionEditor.PropertyValueChanged)typeof(MultipleTypeCollectionEditor)
                    .GetProperty("ValueChangedEvent", BindingFlags.Static | BindingFlags.Public).GetGetMethod(true).Invoke(null, null);
                valueChanged(null, new MultipleTypeCollectionEditorEventArgs(project.Triggers));

                // The report rebuilds the project's Triggers folder with the new CronTrigger node
                // and sets IsPropertyChanged.
                Assert.Equal(R.TreeNode_CronTrigger, Fixture.Node(tree.Nodes[0].Nodes[0], R.TreeNode_Triggers).Nodes[0].Text);
                Assert.True(Field<bool>(form, "<IsPropertyChanged>k__BackingField"));
                form.Hide();
            }
        }

        private static ToolStripMenuItem FileMenu(Form form)
        {
            return (ToolStripMenuItem)form.MainMenuStrip.Items[0];
        }

        /// <summary>
        /// GetField gives null for a name MainForm does not have, and the test then fails with a
        /// NullReferenceException instead of an assertion.
        /// </summary>
        private static T Field<T>(Form form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}
