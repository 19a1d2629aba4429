/*
 * Ends the lookup for the root node by returning the whole loaded configuration object itself, so
 * its properties are shown from that same instance. Every other node type is handed on to the
 * successor unchanged.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    /// <summary>
    /// Returns the loaded configuration itself for the root node.
    /// </summary>
    internal class CruiseControlHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            if (treeNodeIndentity.Type == TreeNodeType.CruiseControl)
            {
                return getPropertiesContext.CruiseControl;
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }

        #endregion Public Methods
    }
}
