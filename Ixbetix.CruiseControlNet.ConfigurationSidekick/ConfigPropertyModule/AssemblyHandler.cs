/*
 * Resolves the object shown for an NUnit assembly node, as one link in a chain of handlers. The
 * node's key is split into project, NUnit task and assembly ids, which are looked up in the loaded
 * configuration. Any other node type is passed on to the successor.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    /// <summary>
    /// Returns an assembly of an NUnit task for a node keyed "project#nunit#assembly".
    /// </summary>
    class AssemblyHandler : GetPropertiesHandler
    {
        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var indentity = GetTreeNodeIndentity(getPropertiesContext);

            if (indentity.Type == TreeNodeType.Assembly)
            {
                var key = AssemblyKeyUtil.GetKey(indentity.Key);
                return AssemblyRepository.GetAssemblyById(
                    getPropertiesContext.CruiseControl,
                    key.ProjectId,
                    key.NUnitId,
                    key.Id);
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }
    }
}
