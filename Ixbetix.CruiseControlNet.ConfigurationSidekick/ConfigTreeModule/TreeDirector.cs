/*
 * Builds the initial configuration tree: the root node with its internal security and projects
 * branches, made by a builder created from the configuration given to the constructor. A null
 * configuration leaves the builder unset, and Load then returns null instead of a tree.
 */
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    internal class TreeDirector
    {
        #region Private Properties

        private TreeNodesBuilder TreeNodesBuilder
        {
            get;
            set;
        }

        #endregion Private Properties

        #region Public Constructors

        public TreeDirector(CruiseControl cruiseControl)
        {
            if (cruiseControl != null)
            {
                TreeNodesBuilder = new TreeNodesBuilder(cruiseControl);
            }
        }

        #endregion Public Constructors

        #region Public Methods

        public System.Windows.Forms.TreeNode Load()
        {
            System.Windows.Forms.TreeNode cruiseControlTreeNode = null;
            if (TreeNodesBuilder != null)
            {
                System.Windows.Forms.TreeNode ccTreeNode = TreeNodesBuilder.BuildCruiseControlNode();
                // Security is built before projects, the same order CruiseControlHandler uses when
                // it rebuilds the root.
                TreeNodesBuilder.BuildInternalSecurityNode(ccTreeNode);
                TreeNodesBuilder.BuildProjectsNode(ccTreeNode);
                // The builder's own root property is returned, the same node CruiseControlHandler
                // adds to the tree view after a rebuild.
                cruiseControlTreeNode = TreeNodesBuilder.CruiseControlTreeNode;
            }
            return cruiseControlTreeNode;
        }

        #endregion Public Methods
    }
}
