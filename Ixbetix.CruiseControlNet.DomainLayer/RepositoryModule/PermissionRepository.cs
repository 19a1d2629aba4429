/*
 * Looks up role and user permissions by id, either in an InternalSecurity's list or in a project's
 * Security list. The CruiseControl overloads resolve a project id first. Each lookup filters on
 * the Type tag before casting, then returns the first id match in list order, or null. The
 * InternalSecurity and Project overloads read their argument without a null check. The
 * CruiseControl overloads return null for an unknown project.
 */
using System;
using System.Linq;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;

namespace Ixbetix.CruiseControlNet.DomainLayer.RepositoryModule
{
    public class PermissionRepository : IPermissionRepository
    {
        private IProjectRepository ProjectRepository { get; set; }

        public PermissionRepository()
        {
            ProjectRepository = new ProjectRepository();
        }

        [LogException]
        [NotThrowException]
        [ExceptionMessageBox]
        public RolePermission GetInternalRolePermissionById(InternalSecurity internalSecurity, Guid id)
        {
            // Cast trusts the tag: every entry typed Role must really be a RolePermission, or
            // enumeration throws InvalidCastException. With duplicate ids the earliest entry wins.
            return
                internalSecurity.Permissions
                    .Where(permission => permission.Type == PermissionType.Role)
                    .Cast<RolePermission>().Where(
                        rolePermission => rolePermission.Id == id)
                    .FirstOrDefault();
        }

        [ExceptionMessageBox]
        [NotThrowException]
        [LogException]
        public UserPermission GetInternalUserPermissionById(InternalSecurity internalSecurity, Guid id)
        {
            // Same tag-then-cast rule for user entries; a permission tagged User must be a
            // UserPermission instance.
            return
                internalSecurity.Permissions
                    .Where(permission => permission.Type == PermissionType.User)
                    .Cast<UserPermission>().Where(
                        userPermission => userPermission.Id == id)
                    .FirstOrDefault();
        }

        [LogException]
        [NotThrowException]
        [ExceptionMessageBox]
        public RolePermission GetProjectRolePermissionById(Project project, Guid id)
        {
            // Requires project.Security to be set, since its Permissions list is read directly.
            return
                project.Security.Permissions
                    .Where(permission => permission.Type == PermissionType.Role)
                    .Cast<RolePermission>().Where(
                        rolePermission => rolePermission.Id == id)
                    .FirstOrDefault();
        }

        [NotThrowException]
        [LogException]
        [ExceptionMessageBox]
        public UserPermission GetProjectUserPermissionById(Project project, Guid id)
        {
            // Mirrors the role lookup above but keeps only entries tagged User.
            return
                project.Security.Permissions
                    .Where(permission => permission.Type == PermissionType.User)
                    .Cast<UserPermission>().Where(
                        userPermission => userPermission.Id == id)
                    .FirstOrDefault();
        }

        [NotThrowException]
        [ExceptionMessageBox]
        [LogException]
        public RolePermission GetProjectRolePermissionById(CruiseControl cruiseControl, Guid projectId, Guid id)
        {
            // GetProjectById returns null for an unknown project id, and null comes back for it.
            var project = ProjectRepository.GetProjectById(cruiseControl, projectId);
            return project == null ? null : GetProjectRolePermissionById(project, id);
        }

        [LogException]
        [NotThrowException]
        [ExceptionMessageBox]
        public UserPermission GetProjectUserPermissionById(CruiseControl cruiseControl, Guid projectId, Guid id)
        {
            // An unknown project id gives null here, just as in the role lookup.
            var project = ProjectRepository.GetProjectById(cruiseControl, projectId);
            return project == null ? null : GetProjectUserPermissionById(project, id);
        }
    }
}
