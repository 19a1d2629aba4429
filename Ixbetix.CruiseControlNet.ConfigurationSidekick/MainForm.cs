/*
 * Runs the main window of a desktop editor for configuration files, with a tree of configuration
 * elements beside a property grid. Opening a file, picking a template under New, and saving all
 * end in LoadTree, which asks the injected IConfiguration to load the file and rebuilds the tree
 * through a TreeDirector. Selecting a node sends it, with the loaded configuration, through a
 * handler chain, and the property grid edits whatever object that chain returns. Grid edits and
 * collection edits set a shared unsaved flag, and collection edits also refresh the selected
 * node's children. Saving writes Configuration.CruiseControl to the chosen file and clears the
 * flag, which the closing handler checks before the window may close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixbetix.CruiseControlNet.Infrastructure.Control;
using Ixbetix.CruiseControlNet.Infrastructure.Ioc;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.Resources;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule;
using DialogResult=System.Windows.Forms.DialogResult;
using Spring.Objects.Factory;
using System.Configuration;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick
{
    public class MainForm : Form
    {

        #region Controls

        private IContainer components;
        private PropertyGrid ConfigElementPropertyGrid;
        private MenuStrip MenuStrip;
        private StatusStrip StatusStrip;
        private TreeView ConfigTreeView;
        private SplitContainer splitContainer1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem OpenToolStripMenuItem;
        private ToolStripMenuItem SaveToolStripMenuItem;
        private ToolStripMenuItem NewToolStripMenuItem;

        #endregion

        #region Properties

        /// <summary>
        /// Supplies the loaded configuration to the tree, the grid and Save; Load also returns a
        /// configuration, which UpdateTree displays.
        /// </summary>
        private IConfiguration Configuration { get; set; }
        /// <summary>
        /// One handler chain built in the constructor and reused for every node selection.
        /// </summary>
        private IGetPropertiesHandler RootHandler { get; set; }
        /// <summary>
        /// Replaced on each load, so it always belongs to the configuration currently shown.
        /// </summary>
        private TreeDirector TreeManager { get; set; }
        private String FilterString { get; set; }

        /// <summary>
        /// Set by grid edits and by collection edits, and cleared only by a save that completes. It
        /// decides whether closing prompts.
        /// </summary>
        private Boolean IsPropertyChanged { get; set; }

        #endregion


        #region Functions

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the grid, tree, Open, Save and closing handlers; New gets
        /// no click handler here, only the template entries LoadTemplates adds to its drop-down.
        /// </summary>
        private void InitializeComponent()
        {
            ConfigElementPropertyGrid = new PropertyGrid();
            MenuStrip = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            OpenToolStripMenuItem = new ToolStripMenuItem();
            SaveToolStripMenuItem = new ToolStripMenuItem();
            NewToolStripMenuItem = new ToolStripMenuItem();
            StatusStrip = new StatusStrip();
            ConfigTreeView = new TreeView();
            splitContainer1 = new SplitContainer();
            MenuStrip.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // ConfigElementPropertyGrid
            // 
            ConfigElementPropertyGrid.Anchor = (AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            ConfigElementPropertyGrid.Location = new Point(3, 3);
            ConfigElementPropertyGrid.Name = "ConfigElementPropertyGrid";
            ConfigElementPropertyGrid.Size = new Size(615, 476);
            ConfigElementPropertyGrid.TabIndex = 0;
            ConfigElementPropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(ConfigElementPropertyGrid_PropertyValueChanged);
            // 
            // MenuStrip
            // 
            MenuStrip.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem });
            MenuStrip.Location = new Point(0, 0);
            MenuStrip.Name = "MenuStrip";
            MenuStrip.Size = new Size(932, 24);
            MenuStrip.TabIndex = 1;
            MenuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { OpenToolStripMenuItem, SaveToolStripMenuItem, NewToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(35, 20);
            fileToolStripMenuItem.Text = "File";
            // 
            // OpenToolStripMenuItem
            // 
            OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            OpenToolStripMenuItem.Size = new Size(100, 22);
            OpenToolStripMenuItem.Text = "Open";
            OpenToolStripMenuItem.Click += new EventHandler(OpenToolStripMenuItem_Click);
            // 
            // SaveToolStripMenuItem
            // 
            SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
            SaveToolStripMenuItem.Size = new Size(100, 22);
            SaveToolStripMenuItem.Text = "Save";
            SaveToolStripMenuItem.Click += new EventHandler(SaveToolStripMenuItem_Click);
            // 
            // NewToolStripMenuItem
            // 
            NewToolStripMenuItem.Name = "NewToolStripMenuItem";
            NewToolStripMenuItem.Size = new Size(152, 22);
            NewToolStripMenuItem.Text = "New";
            // 
            // StatusStrip
            // 
            StatusStrip.Location = new Point(0, 509);
            StatusStrip.Name = "StatusStrip";
            StatusStrip.Size = new Size(932, 22);
            StatusStrip.TabIndex = 2;
            StatusStrip.Text = "statusStrip1";
            // 
            // ConfigTreeView
            // 
            ConfigTreeView.Anchor = (AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            ConfigTreeView.Location = new Point(0, 3);
            ConfigTreeView.Name = "ConfigTreeView";
            ConfigTreeView.Size = new Size(307, 473);
            ConfigTreeView.TabIndex = 3;
            ConfigTreeView.AfterSelect += new TreeViewEventHandler(ConfigTreeView_AfterSelect);
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = (AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            splitContainer1.Location = new Point(0, 27);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(ConfigTreeView);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(ConfigElementPropertyGrid);
            splitContainer1.Size = new Size(932, 479);
            splitContainer1.SplitterDistance = 310;
            splitContainer1.TabIndex = 4;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(932, 531);
            Controls.Add(splitContainer1);
            Controls.Add(StatusStrip);
            Controls.Add(MenuStrip);
            MainMenuStrip = MenuStrip;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Cruise Control Net Configuration Sidekick";
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            MenuStrip.ResumeLayout(false);
            MenuStrip.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        public MainForm()
        {
            InitializeComponent();
            // Resolved by name from the Spring container; the as cast yields null if the
            // registered object is not an IConfiguration.
            Configuration = IOC.GetInstance().ApplicationContext["Configuration"] as IConfiguration;
            RootHandler = TreeNodeProcessChain.GetChain();

            // Shared by the Open and Save dialogs: the display label, then the pattern, separated
            // by a bar.
            FilterString = "CCNet Config Files|*.config";
            IsPropertyChanged = false;
            // This is an assignment to a member of the editor type, so the form constructed last
            // receives the collection editor's change notifications.
            MultipleTypeCollectionEditor.ValueChangedEvent =
                new MultipleTypeCollectionEditor.PropertyValueChanged(PropertyGrid_MultipleTypePropertyValueChanged);

            // Must follow InitializeComponent, because it adds entries to NewToolStripMenuItem,
            // which only exists once the controls are built.
            LoadTemplates();
        }

        #endregion

        #region Event Handler

        private void PropertyGrid_MultipleTypePropertyValueChanged(object sender,
                                                                   MultipleTypeCollectionEditorEventArgs eventArgs)
        {
            IsPropertyChanged = true;

            // With no node selected, the edit only marks the form as changed and the tree is left
            // as it is.
            if (ConfigTreeView.SelectedNode != null)
            {
                // The child type name is the return type of the edited collection's "Item"
                // indexer; a null edit value gives an empty name.
                ChildrenNodeContext context =
                    new ChildrenNodeContext(ConfigTreeView.SelectedNode,
                                            eventArgs.EditValue == null
                                                ? string.Empty
                                                : eventArgs.EditValue.GetType().GetProperty("Item").PropertyType.
                                                      Name,
                                            this.Configuration.CruiseControl);

                // A chain is fetched on each call rather than kept like RootHandler; it rebuilds
                // the children of the selected node to match the edited collection.
                ChildrenNodeProcessChain.GetChain().UpdateChildrenNodes(context);
            }
        }


        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = FilterString;
            DialogResult result = open.ShowDialog();

            // A cancelled dialog leaves the current tree, grid and unsaved flag untouched.
            if (result == DialogResult.OK)
            {
                LoadTree(open.FileName);
            }
            // The dialog is disposed once the load returns.
            open.Dispose();
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = FilterString;
            DialogResult result = save.ShowDialog();

            // The tree is rebuilt from the file just written, so it shows the saved content, and
            // the selection and property grid are reset.
            if (result == DialogResult.OK)
            {
                String fileName = save.FileName;
                SaveConfiguration(fileName);
                LoadTree(fileName);
            }
            save.Dispose();
        }

        /// <summary>
        /// Every selection change replaces the object shown in the grid.
        /// </summary>
        private void ConfigTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LoadProperties(e);
        }

        /// <summary>
        /// Covers edits made directly in the grid; edits made inside the collection editor arrive
        /// through PropertyGrid_MultipleTypePropertyValueChanged instead.
        /// </summary>
        private void ConfigElementPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            IsPropertyChanged = true;
        }

        /// <summary>
        /// When there are unsaved edits, Yes cancels this close and opens the save dialog, so the
        /// form stays open and the user closes again; after a successful save the flag is clear and
        /// no prompt appears. If the save dialog is cancelled, the flag stays set. No closes
        /// without saving.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsPropertyChanged)
            {
                var result = MessageBox.Show(Resource.CloseFrom_ConfirmMessage,
                                             Resource.CloseFrom_ConfirmTitle,
                                             MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // The closing arguments are passed on as the click's EventArgs, and the save
                    // handler does not read them.
                    e.Cancel = true;
                    SaveToolStripMenuItem_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Shared end point of Open, Save and template selection.
        /// </summary>
        private void LoadTree(string fileName)
        {
            ConfigTreeView.Nodes.Clear();
            // Cleared before loading so the grid cannot keep showing an element of the previous
            // configuration.
            ConfigElementPropertyGrid.SelectedObject = null;

            // Because the tree and grid are cleared first, a load that throws leaves both empty
            // rather than showing the previous file.
            var config = Configuration.Load(fileName);

            UpdateTree(config);
        }

        private void UpdateTree(CruiseControl cruiseControl)
        {
            ConfigTreeView.Nodes.Clear();

            TreeManager = new TreeDirector(cruiseControl);
            var rootNode = TreeManager.Load();
            // A null root leaves the tree empty.
            if (rootNode != null)
            {
                ConfigTreeView.Nodes.Add(rootNode);
            }
        }

        private void SaveConfiguration(string fileName)
        {
            Configuration.Save(fileName, Configuration.CruiseControl);
            // Cleared only after Save returns, so a save that throws leaves the unsaved state in
            // place.
            IsPropertyChanged = false;
        }

        /// <summary>
        /// The node and the current configuration go through the handler chain, which returns the
        /// object the grid will edit.
        /// </summary>
        private void LoadProperties(TreeViewEventArgs e)
        {
            var context = new GetPropertiesContext(e.Node, Configuration.CruiseControl);
            ConfigElementPropertyGrid.SelectedObject = RootHandler.GetPropertiesObject(context);
        }

        /// <summary>
        /// Every appSettings key becomes an entry under New, and its value, the path passed to
        /// LoadTree, is kept in Tag.
        /// </summary>
        private void LoadTemplates()
        {
            // Entries follow the order of AllKeys; with no appSettings keys, New has an empty
            // drop-down.
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
            {
                ToolStripMenuItem tsMenu;
                tsMenu = new ToolStripMenuItem();
                tsMenu.Text = key;

                tsMenu.Tag = ConfigurationManager.AppSettings[key];
                tsMenu.Click += new EventHandler(ToolStripMenuItem_Click);

                NewToolStripMenuItem.DropDownItems.Add(tsMenu);
            }
        }

        /// <summary>
        /// One handler serves every template entry; the sender tells which entry was clicked, and
        /// any other sender is ignored.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem != null)
            {
                // The Tag holds the appSettings value stored by LoadTemplates, so a template opens
                // exactly like a file chosen in Open.
                LoadTree(toolStripMenuItem.Tag.ToString());
            }
        }

        #endregion

    }
}
