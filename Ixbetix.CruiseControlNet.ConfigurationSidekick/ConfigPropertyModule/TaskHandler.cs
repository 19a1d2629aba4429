/*
 * Returns the task behind a task tree node by parsing project and task ids from the node key,
 * finding the project, then the task within it; everything else goes to the successor.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    class TaskHandler : GetPropertiesHandler
    {
        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var nodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            // Bitwise test: it matches any node type that shares a bit with Task, not only Task
            // itself.
            if ((nodeIndentity.Type & TreeNodeType.Task) != 0)
            {
                var collectionKey = ProjectChildCollectionKeyUtil.GetKey(nodeIndentity.Key);
                var project = ProjectRepository.GetProjectById(getPropertiesContext.CruiseControl, collectionKey.ProjectId);
                if (project != null)
                {
                    return TaskRepository.GetTaskById(project, collectionKey.Id);
                }
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }
    }
}
