/*
 * Two-Guid key of an internal role permission id and a security user id under it, in the order
 * RolePermissonSecurityUserHandler passes them to the repository.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    internal struct InternalRolePermissonSecurityUserKey
    {
        public Guid PermissionId
        {
            get;
            private set;
        }

        public Guid Id
        {
            get;
            private set;
        }

        public InternalRolePermissonSecurityUserKey(Guid permissionId, Guid id)
            : this()
        {
            PermissionId = permissionId;
            Id = id;
        }
    }
}
