/*
 * Returns the first publisher in the project's list whose Id matches, or null; EmailUserRepository
 * casts the result to Email.
 */
using System;
using System.Linq;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;

namespace Ixbetix.CruiseControlNet.DomainLayer.RepositoryModule
{
    public class PublisherRepository : IPublisherRepository
    {
        [LogException]
        [ExceptionMessageBox]
        [NotThrowException]
        public Publisher GetPublisherById(Project project, Guid id)
        {
            return
                project.Publishers.Where(publisher => publisher.Id == id).FirstOrDefault();
        }
    }
}
