/*
 * Finds a user inside a project's email publisher, starting either from a Project object or from a
 * project id within a CruiseControl graph. The repository builds its own project and publisher
 * repositories. The result is null when the project is null, when the publisher id is missing or
 * not an Email, or when no user has the id.
 */
using System;
using System.Linq;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;

namespace Ixbetix.CruiseControlNet.DomainLayer.RepositoryModule
{
    public class EmailUserRepository : IEmailUserRepository
    {
        private IProjectRepository ProjectRepository { get; set; }

        private IPublisherRepository PublisherRepository { get; set; }

        public EmailUserRepository()
        {
            ProjectRepository = new ProjectRepository();
            PublisherRepository = new PublisherRepository();
        }        

        [LogException]
        [ExceptionMessageBox]
        [NotThrowException]
        public User GetUserById(Project project, Guid emailId, Guid id)
        {
            User user = null;
            if (project != null)
            {
                // The 'as' cast turns a publisher of any other type into null, so a non-email id
                // gives null instead of an exception.
                var email = PublisherRepository.GetPublisherById(project, emailId) as Email;
                if (email != null)
                {
                    user =
                        email.Users.Where(
                            user1 => user1.Id == id)
                            .FirstOrDefault();

                }
            }
            return user;            
        }

        [NotThrowException]
        [ExceptionMessageBox]
        [LogException]
        public User GetUserById(CruiseControl cruiseControl, Guid projectId, Guid emailId, Guid id)
        {
            var project = ProjectRepository.GetProjectById(cruiseControl, projectId);
            // An unknown project id gives a null project, which the other overload's null check
            // turns into a null result.
            return GetUserById(project, emailId, id);            
        }
    }
}
