/*
 * Checks that editing one of the configuration's collections rebuilds the matching folder of the
 * tree, and that the property grid uses the program's own editors. Each tree test loads the full
 * configuration from the test data and builds its tree with TreeDirector. It then changes a
 * collection of that same CruiseControl directly and calls Update, which hands the selected node
 * and the changed item type to ChildrenNodeProcessChain as MainForm would. The assertions look
 * nodes up by name. The editor tests reach the non-public members of MultipleTypeCollectionEditor
 * through reflection and call them as the grid would.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using BindingFlags = System.Reflection.BindingFlags;
using MethodInfo = System.Reflection.MethodInfo;
using System.Windows.Forms;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.Infrastructure.Control;
using Xunit;
using R = Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources.Resource;

namespace Ixbetix.CruiseControlNet.Tests
{
    public class CollectionEditTests
    {
        /// <summary>
        /// One case a branch of the ChildrenNodeProcessChain handlers: the node the grid shows, the
        /// edit of one of its collections, and the folder that must be rebuilt with that many items.
        /// </summary>
        private class Case
        {
            /// <summary>
            /// Names from the root down to the node handed to the chain as the grid's selected
            /// node; Fixture.Node fails the test if any step is missing.
            /// </summary>
            public string[] Selected;
            /// <summary>
            /// Picks the collection out of the freshly loaded configuration, so the edit lands on
            /// the objects the tree was built from; the casts and indexes rely on the order of
            /// items in the full configuration file.
            /// </summary>
            public Func<CruiseControl, IList> Collection;
            /// <summary>
            /// Item appended to the collection; enum values such as NotificationType.Fixed go in
            /// boxed, like any other item.
            /// </summary>
            public object Added;
            /// <summary>
            /// Names from the root down to the folder that must hold the collection's nodes after
            /// the rebuild.
            /// </summary>
            public string[] Rebuilt;
            /// <summary>
            /// Number of child nodes the rebuilt folder must have after the add.
            /// </summary>
            public int Count;
        }

        /// <summary>
        /// The cases walk the collections of internal security, of a project, of its security, of
        /// its NUnit task, of its Email publisher and of one of that publisher's groups, each
        /// selected at the node whose grid would edit it; "devs" is the name of a group item in the
        /// data file.
        /// </summary>
        private static readonly Case[] Cases =
        {
            new Case { Selected = new[] { R.TreeNode_InternalSecurity }, Collection = c => c.InternalSecurity.Users, Added = new UserName(),
                       Rebuilt = new[] { R.TreeNode_InternalSecurity, R.TreeNode_SecurityUsers }, Count = 4 },
            new Case { Selected = new[] { R.TreeNode_InternalSecurity }, Collection = c => c.InternalSecurity.Permissions, Added = new UserPermission(),
                       Rebuilt = new[] { R.TreeNode_InternalSecurity, R.TreeNode_Permissions }, Count = 3 },
            new Case { Selected = new[] { R.TreeNode_InternalSecurity, R.TreeNode_Permissions, R.TreeNode_RolePermission },
                       Collection = c => ((RolePermission)c.InternalSecurity.Permissions[0]).UserNames, Added = new UserName(),
                       Rebuilt = new[] { R.TreeNode_InternalSecurity, R.TreeNode_Permissions, R.TreeNode_RolePermission, R.TreeNode_UserNames }, Count = 2 },
            new Case { Selected = new[] { R.TreeNode_Project }, Collection = c => c.Projects[0].Triggers, Added = new CronTrigger(),
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Triggers }, Count = 3 },
            new Case { Selected = new[] { R.TreeNode_Project }, Collection = c => c.Projects[0].Tasks, Added = new Exec(),
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Tasks }, Count = 4 },
            new Case { Selected = new[] { R.TreeNode_Project }, Collection = c => c.Projects[0].Publishers, Added = new XmlLogger(),
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Publishers }, Count = 4 },
            new Case { Selected = new[] { R.TreeNode_Project, R.TreeNode_Security }, Collection = c => c.Projects[0].Security.Permissions, Added = new RolePermission(),
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Security, R.TreeNode_Permissions }, Count = 3 },
            new Case { Selected = new[] { R.TreeNode_Project, R.TreeNode_Tasks, R.TreeNode_NUnit }, Collection = c => ((NUnit)c.Projects[0].Tasks[1]).Assemblies, Added = new Assembly(),
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Tasks, R.TreeNode_NUnit, R.TreeNode_Assemblies }, Count = 2 },
            new Case { Selected = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email }, Collection = c => ((Email)c.Projects[0].Publishers[1]).Users, Added = new User(),
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email, R.TreeNode_Users }, Count = 2 },
            new Case { Selected = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email }, Collection = c => ((Email)c.Projects[0].Publishers[1]).Groups, Added = new Group(),
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email, R.TreeNode_Groups }, Count = 2 },
            new Case { Selected = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email }, Collection = c => ((Email)c.Projects[0].Publishers[1]).ModifierNotificationTypes, Added = NotificationType.Fixed,
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email, R.TreeNode_ModifierNotificationTypes }, Count = 2 },
            new Case { Selected = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email }, Collection = c => ((Email)c.Projects[0].Publishers[1]).SubjectSettings, Added = new Subject(),
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email, R.TreeNode_SubjectSettings }, Count = 2 },
            new Case { Selected = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email }, Collection = c => ((Email)c.Projects[0].Publishers[1]).XslFiles, Added = new XslFile(),
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email, R.TreeNode_XslFiles }, Count = 2 },
            new Case { Selected = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email, R.TreeNode_Groups, "devs" },
                       Collection = c => ((Email)c.Projects[0].Publishers[1]).Groups[0].Notifications, Added = NotificationType.Always,
                       Rebuilt = new[] { R.TreeNode_Project, R.TreeNode_Publishers, R.TreeNode_Email, R.TreeNode_Groups, "devs", R.TreeNode_Notifications }, Count = 2 },
        };

        /// <summary>
        /// Hands xUnit indexes into Cases rather than the cases themselves, since Case is private
        /// and so cannot be the parameter type of a public test method.
        /// </summary>
        public static TheoryData<int> CaseIndexes
        {
            get
            {
                var data = new TheoryData<int>();
                foreach (int index in Enumerable.Range(0, Cases.Length)) data.Add(index);
                return data;
            }
        }

        [Theory]
        [MemberData(nameof(CaseIndexes))]
        public void AnEditedCollectionRebuildsItsFolderUnderTheSelectedNode(int index)
        {
            Case edit = Cases[index];
            // Each case loads its own configuration and tree, so an item added by one case never
            // shows up in another.
            CruiseControl cruiseControl = Fixture.LoadFullConfiguration();
            TreeNode root = new TreeDirector(cruiseControl).Load();
            IList collection = edit.Collection(cruiseControl);
            // Changed before Update, as the collection editor has already changed the list by the
            // time it reports OK.
            collection.Add(edit.Added);

            Update(Fixture.Node(root, edit.Selected), collection, cruiseControl);

            TreeNode rebuilt = Fixture.Node(root, edit.Rebuilt);
            Assert.Equal(edit.Count, rebuilt.Nodes.Count);
            // The rebuilt folder must also be left expanded.
            Assert.True(rebuilt.IsExpanded);
        }

        [Fact]
        public void EditingTheProjectsOfTheRootRebuildsTheWholeTree()
        {
            CruiseControl cruiseControl = Fixture.LoadFullConfiguration();
            var view = new TreeView();
            // The root sits in a TreeView here because a whole-tree rebuild swaps the root node
            // within its view; Single then checks that the new root took the old one's place
            // rather than being added beside it.
            view.Nodes.Add(new TreeDirector(cruiseControl).Load());
            cruiseControl.Projects.RemoveAt(1);

            Update(view.Nodes[0], cruiseControl.Projects, cruiseControl);

            Assert.Single(view.Nodes);
            Assert.Equal(2, view.Nodes[0].Nodes.Count);
        }

        [Fact]
        public void TheFirstTriggerOfAProjectAddsItsTriggersFolder()
        {
            CruiseControl cruiseControl = Fixture.LoadFullConfiguration();
            TreeNode root = new TreeDirector(cruiseControl).Load();
            // The added trigger is this project's first, so Update has to create the Triggers
            // folder rather than refill it.
            cruiseControl.Projects[1].Triggers.Add(new IntervalTrigger());

            // root.Nodes[2] is the node of Projects[1]: internal security comes first (Nodes[0],
            // as the next test uses), then the projects in order.
            Update(root.Nodes[2], cruiseControl.Projects[1].Triggers, cruiseControl);

            Assert.Equal(R.TreeNode_IntervalTrigger, Fixture.Node(root.Nodes[2], R.TreeNode_Triggers).Nodes[0].Text);
        }

        [Fact]
        public void RemovedInternalUsersLeaveTheUsersFolderFirst()
        {
            CruiseControl cruiseControl = Fixture.LoadFullConfiguration();
            TreeNode root = new TreeDirector(cruiseControl).Load();
            cruiseControl.InternalSecurity.Users.RemoveAt(0);

            Update(root.Nodes[0], cruiseControl.InternalSecurity.Users, cruiseControl);

            // Removing a user must not move the Users folder behind Permissions: it stays the
            // first child of the internal security node.
            Assert.Equal(new[] { R.TreeNode_SecurityUsers, R.TreeNode_Permissions },
                         root.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Name));
            // User nodes are named by user name, so the remaining users appear in their order in
            // the collection.
            Assert.Equal(new[] { "bob", "carol" }, root.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Name));
        }

        [Fact]
        public void TheGridEditsCollectionsWithTheMultipleTypeEditorThatOffersTheConcreteItemTypes()
        {
            object editor = TypeDescriptor.GetProperties(typeof(Project))["Triggers"].GetEditor(typeof(UITypeEditor));

            Assert.IsType<MultipleTypeCollectionEditor>(editor);
            // CreateNewItemTypes is non-public, so it is reached by reflection; it gives the item
            // types the editor lets the user create.
            var types = (Type[])typeof(MultipleTypeCollectionEditor)
                .GetMethod("CreateNewItemTypes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, null);
            // Sorted by name so the check does not depend on the order the editor lists them in;
            // only the two concrete trigger types are expected.
            Assert.Equal(new[] { typeof(CronTrigger), typeof(IntervalTrigger) }, types.OrderBy(type => type.Name));
        }

        [Fact]
        public void TheEditorReportsTheCollectionWhenItsFormClosesWithoutCancel()
        {
            var editor = new MultipleTypeCollectionEditor(typeof(System.Collections.Generic.List<Trigger>));
            // The form comes from the editor's own CreateCollectionForm so that the FormClosing
            // handler gets the form type it expects; both members are non-public and called by
            // reflection.
            var form = (Form)typeof(MultipleTypeCollectionEditor)
                .GetMethod("CreateCollectionForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, null);
            object reported = null;
            // ValueChangedEvent is static, so this assignment replaces any handler set before; the
            // tests run one at a time (see Fixture).
            MultipleTypeCollectionEditor.ValueChangedEvent = (sender, eventArgs) => reported = eventArgs.EditValue;
            MethodInfo closing = typeof(MultipleTypeCollectionEditor).GetMethod("collectionForm_FormClosing", BindingFlags.Instance | BindingFlags.NonPublic);
            var triggers = new System.Collections.Generic.List<Trigger>();
            // EditValue is set on the form so that the handler has a collection to report.
            form.GetType().GetProperty("EditValue").SetValue(form, triggers, null);

            form.DialogResult = DialogResult.Cancel;
            // A close with Cancel must report nothing.
            closing.Invoke(editor, new object[] { form, new FormClosingEventArgs(CloseReason.UserClosing, false) });
            Assert.Null(reported);

            // Mono's form closes on OK with no DialogResult set.
            form.DialogResult = DialogResult.None;
            closing.Invoke(editor, new object[] { form, new FormClosingEventArgs(CloseReason.UserClosing, false) });
            // With None the handler reports the very list that was being edited.
            Assert.Same(triggers, reported);
        }

        [Fact]
        public void TheGridPicksFolderPropertiesWithTheFolderEditor()
        {
            // Both folder properties, on different types, must be edited with FileLocationEditor.
            Assert.IsType<FileLocationEditor>(TypeDescriptor.GetProperties(typeof(SourceControl))["WorkingDirectory"].GetEditor(typeof(UITypeEditor)));
            Assert.IsType<FileLocationEditor>(TypeDescriptor.GetProperties(typeof(Exec))["BaseDirectory"].GetEditor(typeof(UITypeEditor)));
        }

        /// <summary>
        /// What MainForm does when the collection editor closes with OK: the changed item type is the
        /// type of the edited collection's indexer.
        /// </summary>
        private static void Update(TreeNode selected, IList collection, CruiseControl cruiseControl)
        {
            // For a List<Trigger> the indexer's type is Trigger, so the key is "Trigger"; the
            // handlers of the chain choose by this name.
            string changedValueKey = collection.GetType().GetProperty("Item").PropertyType.Name;
            // The chain is handed the selected node, the key and the configuration whose objects
            // the tree shows.
            ChildrenNodeProcessChain.GetChain().UpdateChildrenNodes(new ChildrenNodeContext(selected, changedValueKey, cruiseControl));
        }
    }
}
