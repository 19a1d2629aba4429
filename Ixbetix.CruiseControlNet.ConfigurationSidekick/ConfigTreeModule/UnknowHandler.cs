/*
 * Does nothing, so a request reaching it leaves the tree unchanged.
 */
namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    class UnknowHandler : UpdateChildrenNode
    {
        public override void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext)
        {
        }
    }
}
