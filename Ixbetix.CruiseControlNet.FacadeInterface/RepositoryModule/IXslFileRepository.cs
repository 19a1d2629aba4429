/*
 * Looks up an XSL file entry by Guid within a given e-mail publisher. The search starts either
 * from a project or from the configuration plus a project id.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface IXslFileRepository
    {
        XslFile GetXslFileById(CruiseControl cruiseControl, Guid projectId, Guid emailId, Guid id);
        XslFile GetXslFileById(Project project,Guid emailId,Guid id);
    }
}
