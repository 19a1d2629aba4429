/*
 * Finds a project in a configuration, either by its Guid or by its name.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface IProjectRepository
    {
        Project GetProjectById(CruiseControl cruiseControl,Guid id);
        Project GetProjectByName(CruiseControl cruiseControl, string name);
    }
}
