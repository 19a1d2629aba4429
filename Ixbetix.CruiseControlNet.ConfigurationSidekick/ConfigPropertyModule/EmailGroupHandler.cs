/*
 * Resolves the properties object for an email-group tree node: on an exact EmailGroup type match
 * it parses the node key and fetches the group, otherwise it passes the request down the chain.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    class EmailGroupHandler : GetPropertiesHandler
    {
        public override object GetPropertiesObject(
            GetPropertiesContext getPropertiesContext)
        {
            var indentity = GetTreeNodeIndentity(getPropertiesContext);

            // Exact equality, unlike the bitwise test TaskHandler uses.
            if (indentity.Type == TreeNodeType.EmailGroup)
            {
                var key = EmailGroupKeyUtil.GetKey(indentity.Key);
                return EmailGroupRepository.GetGroupById(
                    getPropertiesContext.CruiseControl,
                    key.ProjectId,
                    key.EmailId,
                    key.Id);
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }
    }
}
