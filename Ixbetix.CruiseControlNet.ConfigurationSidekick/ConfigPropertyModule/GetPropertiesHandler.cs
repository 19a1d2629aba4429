/*
 * Base for the properties handlers that are linked into a chain: each subclass reads the selected
 * tree node's identity, returns an object for the types it recognises, and otherwise calls
 * Successor. The constructor pulls every repository from the IOC application context by name, so
 * each handler instance holds its own references and subclasses use whichever they need.
 */
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;
using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
using Ixbetix.CruiseControlNet.Infrastructure.Ioc;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    abstract class GetPropertiesHandler : IGetPropertiesHandler
    {
        public abstract object GetPropertiesObject(
            GetPropertiesContext getPropertiesContext);

        protected IProjectRepository ProjectRepository { get; private set; }

        protected ISecurityUserRepository SecurityUserRepository { get; private set; }

        protected IPermissionRepository PermissionRepository { get; private set; }

        protected IPublisherRepository PublisherRepository { get; private set; }

        protected ITaskRepository TaskRepository { get; private set; }

        protected ISubjectRepository SubjectRepository { get; private set; }

        protected IAssemblyRepository AssemblyRepository { get; private set; }

        protected IEmailGroupRepository EmailGroupRepository { get; private set; }

        protected IEmailUserRepository EmailUserRepository { get; private set; }

        protected ITriggerRepository TriggerRepository { get; private set; }

        protected IXslFileRepository XslFileRepository { get; private set; }

        protected ISourceControlRepository SourceControlRepository { get; private set; }

        /// <summary>
        /// The public setter lets the chain builder link handlers; only subclasses read it, when
        /// forwarding a request.
        /// </summary>
        public IGetPropertiesHandler Successor { protected get; set; }

        protected GetPropertiesHandler()
        {
            // Each entry is looked up by a string name and cast with as, so an entry of a
            // different type leaves that property null instead of throwing.
            var io = IOC.GetInstance().ApplicationContext;

            ProjectRepository = io["ProjectRepository"] as IProjectRepository;
            SecurityUserRepository = io["SecurityUserRepository"] as ISecurityUserRepository;
            PermissionRepository = io["PermissionRepository"] as IPermissionRepository;
            PublisherRepository = io["PublisherRepository"] as IPublisherRepository;
            TaskRepository = io["TaskRepository"] as ITaskRepository;
            SubjectRepository = io["SubjectRepository"] as ISubjectRepository;
            AssemblyRepository = io["AssemblyRepository"] as IAssemblyRepository;
            EmailGroupRepository = io["EmailGroupRepository"] as IEmailGroupRepository;
            EmailUserRepository = io["EmailUserRepository"] as IEmailUserRepository;
            TriggerRepository = io["TriggerRepository"] as ITriggerRepository;
            XslFileRepository = io["XslFileRepository"] as IXslFileRepository;
            SourceControlRepository = io["SourceControlRepository"] as ISourceControlRepository;
        }

        /// <summary>
        /// Reads the identity stored in the node's Tag; an untagged node yields type Unknow with an
        /// empty key.
        /// </summary>
        protected TreeNodeIndentity GetTreeNodeIndentity(
            GetPropertiesContext getPropertiesContext)
        {
            var nodeIndentity = new TreeNodeIndentity(TreeNodeType.Unknow, string.Empty);
            if (getPropertiesContext.TreeNode.Tag != null)
            {
                // The cast throws InvalidCastException if Tag holds something that is not a
                // TreeNodeIndentity.
                nodeIndentity = (TreeNodeIndentity)getPropertiesContext.TreeNode.Tag;
            }
            return nodeIndentity;
        }
    }
}
