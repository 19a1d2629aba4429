/*
 * Builds the chain of responsibility that finds the properties object for a selected configuration
 * tree node. Seventeen handlers are created and linked in a single line, each forwarding to the
 * next when it does not recognise the node, and the head is returned. Order decides which handler
 * wins when more than one could match.
 */
namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    static class TreeNodeProcessChain
    {
        /// <summary>
        /// Each call creates new handler instances, and each constructor resolves its twelve
        /// repositories from the IOC container.
        /// </summary>
        public static IGetPropertiesHandler GetChain()
        {
            IGetPropertiesHandler cruiseControlHandler = new CruiseControlHandler();
            IGetPropertiesHandler internalSecurityHandler = new InternalSecurityHandler();
            IGetPropertiesHandler roleInternalSecurityUserHandler = new InternalSecurityUserHandler();
            IGetPropertiesHandler permissionHandler = new PermissionHandler();
            IGetPropertiesHandler projectHandler = new ProjectHandler();
            IGetPropertiesHandler projectSecurityHandler = new ProjectSecurityHandler();
            IGetPropertiesHandler rolePermissonSecurityUserHandler = new RolePermissonSecurityUserHandler();
            IGetPropertiesHandler sourceControlHandler = new SourceControlHandler();
            IGetPropertiesHandler triggerHandler = new TriggerHandler();
            IGetPropertiesHandler taskHandler = new TaskHandler();
            IGetPropertiesHandler assemblyHandler = new AssemblyHandler();
            IGetPropertiesHandler publisherHandler = new PublisherHandler();
            IGetPropertiesHandler emailUserHandler = new EmailUserHandler();
            IGetPropertiesHandler emailGroupHandler = new EmailGroupHandler();
            IGetPropertiesHandler subjectHandler = new SubjectHandler();
            IGetPropertiesHandler xslFileHandler = new XslFileHandler();
            IGetPropertiesHandler unknowHandler = new UnknowHandler();

            cruiseControlHandler.Successor = internalSecurityHandler;
            internalSecurityHandler.Successor = roleInternalSecurityUserHandler;
            roleInternalSecurityUserHandler.Successor = permissionHandler;
            permissionHandler.Successor = projectHandler;
            projectHandler.Successor = projectSecurityHandler;
            projectSecurityHandler.Successor = rolePermissonSecurityUserHandler;
            rolePermissonSecurityUserHandler.Successor = sourceControlHandler;
            sourceControlHandler.Successor = triggerHandler;
            // Task comes before Assembly, so with TaskHandler's bitwise type test any node sharing
            // a bit with Task is claimed there first.
            triggerHandler.Successor = taskHandler;
            taskHandler.Successor = assemblyHandler;
            assemblyHandler.Successor = publisherHandler;
            publisherHandler.Successor = emailUserHandler;
            emailUserHandler.Successor = emailGroupHandler;
            emailGroupHandler.Successor = subjectHandler;
            subjectHandler.Successor = xslFileHandler;
            // unknowHandler is last, and its Successor is left unset.
            xslFileHandler.Successor = unknowHandler;

            return cruiseControlHandler;
        }
    }
}
