/*
 * Pairs a tree node's type with its string key. The handlers branch on the type and parse the key
 * either as one Guid or as Guids joined by '#', depending on that type.
 */
namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    internal struct TreeNodeIndentity
    {
        #region Public Properties

        public TreeNodeType Type
        {
            get;
            private set;
        }

        public string Key
        {
            get;
            private set;
        }

        #endregion Public Properties

        #region Public Constructors

        public TreeNodeIndentity(TreeNodeType treeNodeType, string key)
            : this()
        {
            Type = treeNodeType;
            Key = key;
        }

        #endregion Public Constructors
    }
}
