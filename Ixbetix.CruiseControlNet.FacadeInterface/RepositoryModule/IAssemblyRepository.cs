/*
 * Looks up an assembly by Guid under a given NUnit entry. The search starts either from a project
 * or from the whole configuration plus a project id.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface IAssemblyRepository
    {
        Assembly GetAssemblyById(Project project, Guid nunitId, Guid id);
        Assembly GetAssemblyById(CruiseControl cruiseControl, Guid projectId, Guid nunitId, Guid id);
    }
}
