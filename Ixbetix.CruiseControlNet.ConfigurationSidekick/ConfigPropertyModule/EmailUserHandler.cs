/*
 * Resolves an e-mail user node to its object by parsing the node key into project, e-mail
 * publisher and user ids and looking the user up by those three ids. Nodes of other types go to
 * the successor handler.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    /// <summary>
    /// Returns a user of an e-mail publisher for a node keyed "project#email#user".
    /// </summary>
    class EmailUserHandler : GetPropertiesHandler
    {
        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var indentity = GetTreeNodeIndentity(getPropertiesContext);

            if (indentity.Type == TreeNodeType.EmailUser)
            {
                var key = EmailUserKeyUtil.GetKey(indentity.Key);
                // The lookup can give null, as the repository tests show for a user id under a
                // non-e-mail publisher; that null is returned as it is.
                return EmailUserRepository.GetUserById(
                    getPropertiesContext.CruiseControl,
                    key.ProjectId,
                    key.EmailId,
                    key.Id);
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }
    }
}
