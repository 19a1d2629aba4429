/*
 * One link in a chain of property lookups. When the node's identity reports the internal security
 * type, it returns the configuration's internal security object. Any other node is passed to the
 * successor handler.
 */
using System;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal class InternalSecurityHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            if (treeNodeIndentity.Type == TreeNodeType.InternalSecurity)
            {
                return getPropertiesContext.CruiseControl.InternalSecurity;
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }

        #endregion Public Methods
    }
}
