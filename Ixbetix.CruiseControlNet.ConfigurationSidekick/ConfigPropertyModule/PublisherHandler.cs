/*
 * Resolves any publisher node to its publisher object in two steps: it first finds the project
 * named in the node's collection key, then the publisher by id within it. Unmatched nodes go to
 * the successor, and so does a key whose project is not found.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    /// <summary>
    /// Returns the publisher, xml logger, e-mail or artifact cleanup, for a node keyed
    /// "project#publisher".
    /// </summary>
    class PublisherHandler : GetPropertiesHandler
    {
        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var nodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            // This is a bit test, not an equality test, so any node type that shares a bit with
            // Publisher is handled here.
            if ((nodeIndentity.Type & TreeNodeType.Publisher) != 0)
            {
                var collectionKey = ProjectChildCollectionKeyUtil.GetKey(nodeIndentity.Key);
                var project = ProjectRepository.GetProjectById(getPropertiesContext.CruiseControl, collectionKey.ProjectId);
                if (project != null)
                {
                    return PublisherRepository.GetPublisherById(project, collectionKey.Id);
                }
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }
    }
}
