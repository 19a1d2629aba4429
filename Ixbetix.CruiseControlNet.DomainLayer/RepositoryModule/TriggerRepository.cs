/*
 * Finds a trigger in a loaded configuration by project id and trigger id. It first resolves the
 * project through a ProjectRepository built in the constructor, then searches that project's
 * triggers.
 */
using System;
using System.Linq;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;

namespace Ixbetix.CruiseControlNet.DomainLayer.RepositoryModule
{
    public class TriggerRepository : ITriggerRepository
    {
        private IProjectRepository ProjectRepository { get; set; }

        public TriggerRepository()
        {
            ProjectRepository = new ProjectRepository();
        }

        [ExceptionMessageBox]
        [LogException]
        [NotThrowException]
        public Trigger GetTriggerById(CruiseControl cruiseControl, Guid projectId, Guid id)
        {
            // A project id that matches nothing gives null here, and null comes back for it.
            var project = ProjectRepository.GetProjectById(cruiseControl, projectId);
            // Returns the first trigger whose id matches, or null when none does; repeated trigger
            // ids are not detected.
            return project == null ? null :
                project.Triggers.Where(trigger => trigger.Id == id).FirstOrDefault();
        }
    }
}
