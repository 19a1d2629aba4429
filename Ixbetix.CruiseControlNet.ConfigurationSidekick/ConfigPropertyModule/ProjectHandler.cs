/*
 * For a project node, returns the project whose Guid is stored as the node's key. Other nodes are
 * handed to the successor. The repository's result is returned as is, even when no project
 * matches, without falling through.
 */
using System;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal class ProjectHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            if (treeNodeIndentity.Type == TreeNodeType.Project)
            {
                return ProjectRepository.GetProjectById(getPropertiesContext.CruiseControl, new Guid(treeNodeIndentity.Key));
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }

        #endregion Public Methods
    }
}
