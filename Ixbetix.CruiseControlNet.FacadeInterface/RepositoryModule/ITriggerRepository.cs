/*
 * Finds a trigger by its Guid within the project with the given id, searched for in a
 * configuration.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface ITriggerRepository
    {
        Trigger GetTriggerById(CruiseControl cruiseControl, Guid projectId, Guid id);
    }
}
