/*
 * For a project security node, looks up the project by the Guid in the node's key and returns that
 * project's security object. Other node types go to the successor.
 */
using System;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal class ProjectSecurityHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            if (treeNodeIndentity.Type == TreeNodeType.ProjectSecurity)
            {
                var project = ProjectRepository.GetProjectById(getPropertiesContext.CruiseControl, new Guid(treeNodeIndentity.Key));
                // If no project matches the key, the request falls through to the successor
                // instead of returning null. The plain project handler returns the lookup result
                // directly.
                if (project != null)
                {
                    return project.Security;
                }
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }

        #endregion Public Methods
    }
}
