/*
 * Looks up the source control block for a source-control tree node by its Guid key, and hands
 * every other node to the next handler in the chain.
 */
using System;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    /// <summary>
    /// Returns the source control block for a source-control node, whose key is a Guid.
    /// </summary>
    internal class SourceControlHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            // Compared by exact equality, so only this exact node type matches.
            if (treeNodeIndentity.Type == TreeNodeType.SourceControl)
            {
                // new Guid throws a FormatException if the key is not a valid Guid string.
                return SourceControlRepository.GetSourceControlById(getPropertiesContext.CruiseControl, new Guid(treeNodeIndentity.Key));
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }

        #endregion Public Methods
    }
}
