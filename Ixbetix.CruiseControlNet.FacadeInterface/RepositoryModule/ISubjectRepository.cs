/*
 * Looks up an e-mail subject by Guid within a given e-mail publisher. The search starts either
 * from a project or from the configuration plus a project id.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface ISubjectRepository
    {
        Subject GetSubjectById(CruiseControl cruiseControl, Guid projectId, Guid emailId, Guid id);
        Subject GetSubjectById(Project project,Guid emailId,Guid id);
    }
}
