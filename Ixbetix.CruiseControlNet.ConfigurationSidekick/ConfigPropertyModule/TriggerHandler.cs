/*
 * Resolves the properties object for trigger nodes by splitting the node key into project and
 * trigger ids and fetching that trigger from the configuration; other nodes are passed down the
 * chain.
 */
using System;
using System.Windows.Forms;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;


namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal class TriggerHandler : GetPropertiesHandler
    {
        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            TreeNodeIndentity treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            // A CronTrigger node (1024) masked with Trigger gives 1024, which is non-zero, so it
            // is handled here; a Project node (128) gives 0 and falls through.
            if ((treeNodeIndentity.Type & TreeNodeType.Trigger) != 0)
            {
                ParserModule.ProjectChildCollectionKey key = ParserModule.ProjectChildCollectionKeyUtil.GetKey(treeNodeIndentity.Key);

                return TriggerRepository.GetTriggerById(getPropertiesContext.CruiseControl, key.ProjectId, key.Id);
            }
            else
            {
                // Successor must already be set, because it is dereferenced for every node that is
                // not a trigger.
                return Successor.GetPropertiesObject(getPropertiesContext);
            }
        }

    }
}
