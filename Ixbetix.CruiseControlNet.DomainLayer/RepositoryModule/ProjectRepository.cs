/*
 * Finds a project in a CruiseControl graph by id or by exact name, returning the first match in
 * list order or null when none matches.
 */
using System;
using System.Linq;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;

namespace Ixbetix.CruiseControlNet.DomainLayer.RepositoryModule
{
    public class ProjectRepository : IProjectRepository
    {
        [LogException]
        [NotThrowException]
        [ExceptionMessageBox]
        public Project GetProjectById(CruiseControl cruiseControl, Guid id)
        {
            return cruiseControl.Projects.Where(project => project.Id == id).FirstOrDefault();
        }

        [LogException]
        [ExceptionMessageBox]
        [NotThrowException]
        public Project GetProjectByName(CruiseControl cruiseControl, string name)
        {
            // String == compares ordinally and case-sensitively, so "Build" does not match
            // "build"; a null name matches a project whose Name is null.
            return cruiseControl.Projects.Where(project => project.Name == name).FirstOrDefault();
        }
    }
}
