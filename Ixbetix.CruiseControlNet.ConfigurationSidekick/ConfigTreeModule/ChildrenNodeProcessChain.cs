/*
 * Builds the fixed chain of handlers that update a tree node's children; each link takes the nodes
 * it recognises and forwards the rest to its successor.
 */
namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    internal static class ChildrenNodeProcessChain
    {
        /// <summary>
        /// Each call creates fresh handler instances and returns the head, so the chain runs in
        /// this order: CruiseControl, internal security, role/permission/user, project, project
        /// security, NUnit, email, group, unknown.
        /// </summary>
        public static IUpdateChildrenNode GetChain()
        {
            IUpdateChildrenNode cruiseControlHandler = new CruiseControlHandler();
            IUpdateChildrenNode internalSecurityHandler = new InternalSecurityHandler();
            IUpdateChildrenNode rolePermissionUserHandler = new RolePermissionUserHandler();
            IUpdateChildrenNode projectHandler = new ProjectHandler();
            IUpdateChildrenNode projectSecurityHandler = new ProjectSecurityHandler();
            IUpdateChildrenNode nunitHandler = new NUnitHandler();
            IUpdateChildrenNode emailHandler = new EmailHandler();
            IUpdateChildrenNode groupHandler = new GroupHandler();
            IUpdateChildrenNode unknow = new UnknowHandler();

            cruiseControlHandler.Successor = internalSecurityHandler;
            internalSecurityHandler.Successor = rolePermissionUserHandler;
            rolePermissionUserHandler.Successor = projectHandler;
            projectHandler.Successor = projectSecurityHandler;
            projectSecurityHandler.Successor = nunitHandler;
            nunitHandler.Successor = emailHandler;
            emailHandler.Successor = groupHandler;
            // UnknowHandler is the tail, and nothing here gives it a successor, so the chain ends
            // at it.
            groupHandler.Successor = unknow;

            return cruiseControlHandler;
        }
    }
}
