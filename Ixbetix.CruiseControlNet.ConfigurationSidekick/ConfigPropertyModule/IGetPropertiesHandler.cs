/*
 * Defines one link in a chain that maps a tree-node context to a properties object or hands it to
 * the next link.
 */
namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal interface IGetPropertiesHandler
    {
        IGetPropertiesHandler Successor
        {
            set;
        }

        object GetPropertiesObject(GetPropertiesContext getPropertiesContext);
    }
}
