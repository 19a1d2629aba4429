/*
 * Returns the source control of the project with the given id, searched for in a configuration.
 * The method takes no separate source control id.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface ISourceControlRepository
    {
        SourceControl GetSourceControlById(CruiseControl cruiseControl,Guid projectId);
    }
}
