/*
 * Looks up security users by Guid. It searches the internal security list directly, or beneath a
 * role permission. That permission is found by id either globally or within a project located by
 * id.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface ISecurityUserRepository
    {
        SecurityUser GetInternalSecurityUserById(InternalSecurity internalSecurity, Guid id);
        SecurityUser GetInternalRolePermissonSecurityUserById(CruiseControl cruiseControl, Guid permissionId, Guid id);

        SecurityUser GetProjectRolePermissonSecurityUserById(CruiseControl cruiseControl, Guid projectId, Guid permissionId, Guid id);
    }
}
