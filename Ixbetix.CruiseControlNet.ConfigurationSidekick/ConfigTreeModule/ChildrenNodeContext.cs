/*
 * Read-only bundle passed along the children-node update chain. It holds the tree node whose
 * children are rebuilt, the key naming which collection changed, and the configuration to read
 * from. The setters are private, so only the constructor fills it.
 */
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    internal struct ChildrenNodeContext
    {
        #region Public Properties

        public System.Windows.Forms.TreeNode SelectedNode
        {
            get;
            private set;
        }

        /// <summary>
        /// Handlers compare this against type names such as typeof(Group).Name to pick which child
        /// collection to rebuild.
        /// </summary>
        public string ChangedValueKey
        {
            get;
            private set;
        }

        public CruiseControl CruiseControl
        {
            get;
            private set;
        }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// The this() call initialises the struct's backing fields, which must be assigned before
        /// the auto-property setters can be used.
        /// </summary>
        public ChildrenNodeContext(System.Windows.Forms.TreeNode selectedNode, string changedValueKey, CruiseControl cruiseControl)
            : this()
        {
            SelectedNode = selectedNode;
            ChangedValueKey = changedValueKey;
            CruiseControl = cruiseControl;
        }

        #endregion Public Constructors
    }
}
