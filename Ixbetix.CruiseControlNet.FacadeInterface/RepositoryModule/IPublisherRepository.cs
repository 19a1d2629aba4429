/*
 * Finds one of a project's publishers by its Guid.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface IPublisherRepository
    {
        Publisher GetPublisherById(Project project,Guid id);
    }
}
