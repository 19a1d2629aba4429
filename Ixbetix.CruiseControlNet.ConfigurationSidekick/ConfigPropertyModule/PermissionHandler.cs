/*
 * Finds the object to show for the four permission node types (internal role, internal user,
 * project role and project user) by reading the node's key and asking the permission repository.
 * Any other type goes to the successor. Internal permissions are looked up inside the internal
 * security section by a single Guid key. Project permissions are looked up in the whole
 * configuration by a two-part key.
 */
using System;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal class PermissionHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            TreeNodeIndentity treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            if (treeNodeIndentity.Type == TreeNodeType.InternalRolePermission)
            {
                // Internal permission keys are one Guid string. new Guid throws FormatException
                // when the key is not Guid text.
                return PermissionRepository.GetInternalRolePermissionById(getPropertiesContext.CruiseControl.InternalSecurity, new Guid(treeNodeIndentity.Key));
            }
            else if (treeNodeIndentity.Type == TreeNodeType.InternalUserPermission)
            {
                return PermissionRepository.GetInternalUserPermissionById(getPropertiesContext.CruiseControl.InternalSecurity, new Guid(treeNodeIndentity.Key));
            }
            else if (treeNodeIndentity.Type == TreeNodeType.ProjectRolePermission)
            {
                // Project-level keys hold two Guids joined by '#', project id first. For example,
                // a key "P#X" gives ProjectId P and Id X, so permission X is searched within
                // project P.
                ProjectChildCollectionKey projectChildCollectionKey = ProjectChildCollectionKeyUtil.GetKey(treeNodeIndentity.Key);
                return PermissionRepository.GetProjectRolePermissionById(getPropertiesContext.CruiseControl, projectChildCollectionKey.ProjectId, projectChildCollectionKey.Id);
            }
            else if (treeNodeIndentity.Type == TreeNodeType.ProjectUserPermission)
            {
                ProjectChildCollectionKey projectChildCollectionKey = ProjectChildCollectionKeyUtil.GetKey(treeNodeIndentity.Key);
                return PermissionRepository.GetProjectUserPermissionById(getPropertiesContext.CruiseControl, projectChildCollectionKey.ProjectId, projectChildCollectionKey.Id);
            }
            // None of the four permission types matched, so the next handler in the chain decides.
            return Successor.GetPropertiesObject(getPropertiesContext);
        }

        #endregion Public Methods
    }
}
