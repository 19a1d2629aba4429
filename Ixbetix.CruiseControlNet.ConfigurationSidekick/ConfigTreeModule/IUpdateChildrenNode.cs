/*
 * Declares the link type for the children-update chain: a successor for wiring the chain and an
 * operation that updates child nodes from a context.
 */
using System.Windows.Forms;
using Ixbetix.CruiseControlNet.FacadeInterface;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using InternalPermission = Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule.Permission;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    internal interface IUpdateChildrenNode
    {
        /// <summary>
        /// This property only has a setter, so callers can wire a link but cannot read the next one
        /// back.
        /// </summary>
        IUpdateChildrenNode Successor
        {
            set;
        }

        void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext);
    }
}
