/*
 * Resolves the properties object for an XSL-file tree node: on an exact XslFile type match the
 * node key is split into project, email and file ids and passed to the repository; anything else
 * goes to the successor.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    class XslFileHandler : GetPropertiesHandler
    {
        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var indentity = GetTreeNodeIndentity(getPropertiesContext);

            if (indentity.Type == TreeNodeType.XslFile)
            {
                var key = XslFileKeyUtil.GetKey(indentity.Key);
                return XslFileRepository.GetXslFileById(
                    getPropertiesContext.CruiseControl,
                    key.ProjectId,
                    key.EmailId,
                    key.Id);
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }
    }
}
