/*
 * Looks up an e-mail group by Guid within a given e-mail publisher. The search starts either from
 * a project or from the configuration plus a project id.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface IEmailGroupRepository
    {
        Group GetGroupById(Project project, Guid emailId, Guid id);
        Group GetGroupById(CruiseControl cruiseControl, Guid projectId, Guid emailId, Guid id);
    }
}
