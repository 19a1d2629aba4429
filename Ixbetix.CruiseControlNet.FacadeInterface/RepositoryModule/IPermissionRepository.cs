/*
 * Looks up role and user permissions by Guid, in either the internal security section or a
 * project. Each project lookup has two overloads: one takes the project itself, and the other
 * takes the whole configuration plus a project id to locate it first.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface IPermissionRepository
    {
        RolePermission GetInternalRolePermissionById(InternalSecurity internalSecurity, Guid id);
        UserPermission GetInternalUserPermissionById(InternalSecurity internalSecurity, Guid id);

        RolePermission GetProjectRolePermissionById(Project project, Guid id);
        UserPermission GetProjectUserPermissionById(Project project, Guid id);

        RolePermission GetProjectRolePermissionById(CruiseControl cruiseControl, Guid projectId, Guid id);
        UserPermission GetProjectUserPermissionById(CruiseControl cruiseControl, Guid projectId, Guid id);
    }
}
