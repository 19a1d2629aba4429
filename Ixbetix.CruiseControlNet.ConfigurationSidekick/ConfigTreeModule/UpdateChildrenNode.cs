/*
 * Base for the tree-update handlers: each subclass checks the selected node's identity and the
 * changed value, updates the node's children if the case is its own, and otherwise calls
 * Successor. The constructor resolves five repositories from the IOC container by name.
 */
using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
using Ixbetix.CruiseControlNet.Infrastructure.Ioc;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    abstract class UpdateChildrenNode : IUpdateChildrenNode
    {
        public abstract void UpdateChildrenNodes(ChildrenNodeContext childrenNodeContext);

        protected IProjectRepository ProjectRepository { get; private set; }

        protected IPermissionRepository PermissionRepository { get; private set; }

        protected ITaskRepository TaskRepository { get; private set; }

        protected IPublisherRepository PublisherRepository { get; private set; }

        protected IEmailGroupRepository EmailGroupRepository { get; private set; }

        /// <summary>
        /// The public setter allows linking; only subclasses read it, to forward a request.
        /// </summary>
        public IUpdateChildrenNode Successor { protected get; set; }

        protected UpdateChildrenNode()
        {
            var io = IOC.GetInstance().ApplicationContext;

            // as leaves a property null if the entry has a different type.
            ProjectRepository = io["ProjectRepository"] as IProjectRepository;
            PermissionRepository = io["PermissionRepository"] as IPermissionRepository;
            TaskRepository = io["TaskRepository"] as ITaskRepository;
            PublisherRepository = io["PublisherRepository"] as IPublisherRepository;
            EmailGroupRepository = io["EmailGroupRepository"] as IEmailGroupRepository;
        }

        /// <summary>
        /// Creates a new builder bound to the given configuration on every call.
        /// </summary>
        protected TreeNodesBuilder GetTreeNodesBuilder(FacadeInterface.ConfigurationModule.CruiseControl cruiseControl)
        {
            return new TreeNodesBuilder(cruiseControl);
        }

        /// <summary>
        /// Untagged nodes yield type Unknow with an empty key; a Tag that is not a
        /// TreeNodeIndentity makes the cast throw.
        /// </summary>
        protected TreeNodeIndentity GetTreeNodeIndentity(ChildrenNodeContext childrenNodeContext)
        {
            var nodeIndentity = new TreeNodeIndentity(TreeNodeType.Unknow, string.Empty);
            if(childrenNodeContext.SelectedNode.Tag != null)
            {
                nodeIndentity = (TreeNodeIndentity)childrenNodeContext.SelectedNode.Tag;
            }
            return nodeIndentity;
        }
    }
}
