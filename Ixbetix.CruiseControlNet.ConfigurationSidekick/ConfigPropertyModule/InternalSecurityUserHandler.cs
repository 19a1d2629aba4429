using System;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    /// <summary>
    /// Returns a password, LDAP or user-name user of internal security; the node key is the user's
    /// Guid.
    /// </summary>
    internal class InternalSecurityUserHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            if ((treeNodeIndentity.Type & TreeNodeType.InternalSecurityUser) != 0)
            {
                return SecurityUserRepository.GetInternalSecurityUserById(getPropertiesContext.CruiseControl.InternalSecurity, new Guid(treeNodeIndentity.Key));
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }

        #endregion Public Methods
    }
}
