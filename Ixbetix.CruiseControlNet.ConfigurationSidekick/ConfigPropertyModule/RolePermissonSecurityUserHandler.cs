/*
 * Returns a security user held under an internal role permission, found by a two-part key of
 * permission id and user id. Other node types pass to the successor.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal class RolePermissonSecurityUserHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            TreeNodeIndentity treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            // The type is tested by bitwise AND, not equality. Any type value that shares a bit
            // with InternalRolePermissonSecurityUser is treated as a match here.
            if ((treeNodeIndentity.Type & TreeNodeType.InternalRolePermissonSecurityUser) != 0)
            {
                // The key is "permissionId#id". Both parts must be Guid text.
                InternalRolePermissonSecurityUserKey internalRolePermissonSecurityUserKey = InternalRolePermissonSecurityUserKeyUtil.GetKey(treeNodeIndentity.Key);
                return SecurityUserRepository.GetInternalRolePermissonSecurityUserById(getPropertiesContext.CruiseControl,
                    internalRolePermissonSecurityUserKey.PermissionId,
                    internalRolePermissonSecurityUserKey.Id);
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }

        #endregion Public Methods
    }
}
