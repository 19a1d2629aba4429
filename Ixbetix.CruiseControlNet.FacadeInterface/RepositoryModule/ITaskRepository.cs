/*
 * Finds one of a project's tasks by its Guid.
 */
using System;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;

namespace Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule
{
    public interface ITaskRepository
    {
        Task GetTaskById(Project project, Guid id);
    }
}
