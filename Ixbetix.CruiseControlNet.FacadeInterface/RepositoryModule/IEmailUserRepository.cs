/*
 * Looks up an e-mail user by Guid within a given e-mail publisher. The search starts either from a
 * project or from the configuration plus a project id.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface IEmailUserRepository
    {
        User GetUserById(Project project, Guid emailId, Guid id);
        User GetUserById(CruiseControl cruiseControl, Guid projectId, Guid emailId, Guid id);
    }
}
