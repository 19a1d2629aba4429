/*
 * Tests that each repository finds an element of the full fixture configuration by its ids. It
 * also checks that a lookup returns null when an id is unknown, belongs to another kind of
 * element, or sits under the wrong parent. Every test gets its own configuration loaded from the
 * fixture, and the properties name the fixture's first project and its e-mail publisher.
 */
using System;
using Ixbetix.CruiseControlNet.DomainLayer.RepositoryModule;
using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
using Xunit;

namespace Ixbetix.CruiseControlNet.Tests
{
    /// <summary>
    /// The repositories are created directly, without the interceptors, so that a lookup that
    /// throws is seen as it is.
    /// </summary>
    public class RepositoryTests
    {
        private readonly CruiseControl cruiseControl = Fixture.LoadFullConfiguration();

        private Project Alpha
        {
            get { return cruiseControl.Projects[0]; }
        }

        /// <summary>
        /// The fixture holds the e-mail publisher second, after the xml logger, and this cast fails
        /// if that order changes.
        /// </summary>
        private Email Email
        {
            get { return (Email)Alpha.Publishers[1]; }
        }

        [Fact]
        public void ProjectsAreFoundByIdAndByName()
        {
            var repository = new ProjectRepository();

            // Same checks reference identity, so a repository must return the object inside the
            // tree, not an equal copy.
            Assert.Same(Alpha, repository.GetProjectById(cruiseControl, Alpha.Id));
            Assert.Same(cruiseControl.Projects[1], repository.GetProjectByName(cruiseControl, "Beta"));
            Assert.Null(repository.GetProjectById(cruiseControl, Guid.NewGuid()));
            // The name lookup is case-sensitive, so "beta" does not find the project named "Beta".
            Assert.Null(repository.GetProjectByName(cruiseControl, "beta"));
        }

        [Fact]
        public void PermissionsAreFoundOnlyUnderTheirOwnKind()
        {
            var repository = new PermissionRepository();
            InternalSecurity security = cruiseControl.InternalSecurity;
            // The fixture lists a role permission first and a user permission second, and the
            // casts in the next test rely on the same order.
            Permission role = security.Permissions[0];
            Permission user = security.Permissions[1];

            Assert.Same(role, repository.GetInternalRolePermissionById(security, role.Id));
            Assert.Same(user, repository.GetInternalUserPermissionById(security, user.Id));
            // Each lookup filters by kind, so a role's id asked for as a user permission, or the
            // reverse, gives null.
            Assert.Null(repository.GetInternalRolePermissionById(security, user.Id));
            Assert.Null(repository.GetInternalUserPermissionById(security, role.Id));
            Assert.Same(Alpha.Security.Permissions[0], repository.GetProjectRolePermissionById(cruiseControl, Alpha.Id, Alpha.Security.Permissions[0].Id));
            Assert.Same(Alpha.Security.Permissions[1], repository.GetProjectUserPermissionById(cruiseControl, Alpha.Id, Alpha.Security.Permissions[1].Id));
            Assert.Null(repository.GetProjectUserPermissionById(cruiseControl, Alpha.Id, Alpha.Security.Permissions[0].Id));
            // An unknown project id gives null rather than an exception, even with a permission id
            // that exists.
            Assert.Null(repository.GetProjectRolePermissionById(cruiseControl, Guid.NewGuid(), role.Id));
        }

        [Fact]
        public void SecurityUsersAreFoundInInternalSecurityAndInRolePermissions()
        {
            var repository = new SecurityUserRepository();
            var internalRole = (RolePermission)cruiseControl.InternalSecurity.Permissions[0];
            var projectRole = (RolePermission)Alpha.Security.Permissions[0];

            Assert.Same(cruiseControl.InternalSecurity.Users[1], repository.GetInternalSecurityUserById(cruiseControl.InternalSecurity, cruiseControl.InternalSecurity.Users[1].Id));
            // Users of a role permission are found through the role's id, whether the role is in
            // the internal security or in a project's security.
            Assert.Same(internalRole.UserNames[0], repository.GetInternalRolePermissonSecurityUserById(cruiseControl, internalRole.Id, internalRole.UserNames[0].Id));
            Assert.Same(projectRole.UserNames[0], repository.GetProjectRolePermissonSecurityUserById(cruiseControl, Alpha.Id, projectRole.Id, projectRole.UserNames[0].Id));
            // Either an unknown role id or an unknown user id makes the whole lookup return null.
            Assert.Null(repository.GetInternalRolePermissonSecurityUserById(cruiseControl, Guid.NewGuid(), internalRole.UserNames[0].Id));
            Assert.Null(repository.GetInternalRolePermissonSecurityUserById(cruiseControl, internalRole.Id, Guid.NewGuid()));
        }

        [Fact]
        public void ProjectElementsAreFoundByTheirIds()
        {
            var nunit = (NUnit)Alpha.Tasks[1];

            // A project has one source control, so this lookup takes only the project id.
            Assert.Same(Alpha.SourceControl, new SourceControlRepository().GetSourceControlById(cruiseControl, Alpha.Id));
            Assert.Same(Alpha.Triggers[1], new TriggerRepository().GetTriggerById(cruiseControl, Alpha.Id, Alpha.Triggers[1].Id));
            // The task lookup takes the project itself, not the configuration and a project id.
            Assert.Same(nunit, new TaskRepository().GetTaskById(Alpha, nunit.Id));
            Assert.Same(nunit.Assemblies[0], new AssemblyRepository().GetAssemblyById(cruiseControl, Alpha.Id, nunit.Id, nunit.Assemblies[0].Id));
            Assert.Same(Email, new PublisherRepository().GetPublisherById(Alpha, Email.Id));
            Assert.Null(new TaskRepository().GetTaskById(Alpha, Guid.NewGuid()));
            // An assembly is looked for only under an NUnit task.
            Assert.Null(new AssemblyRepository().GetAssemblyById(cruiseControl, Alpha.Id, Alpha.Tasks[0].Id, nunit.Assemblies[0].Id));
            // An unknown project id stops the lookup even when the task and assembly ids are
            // valid.
            Assert.Null(new AssemblyRepository().GetAssemblyById(cruiseControl, Guid.NewGuid(), nunit.Id, nunit.Assemblies[0].Id));
            Assert.Null(new SourceControlRepository().GetSourceControlById(cruiseControl, Guid.NewGuid()));
            Assert.Null(new TriggerRepository().GetTriggerById(cruiseControl, Guid.NewGuid(), Alpha.Triggers[0].Id));
        }

        [Fact]
        public void EmailElementsAreFoundOnlyUnderAnEmailPublisherOfAKnownProject()
        {
            // The first publisher's id serves as an id that is valid but does not belong to an
            // e-mail publisher.
            Guid xmlLogger = Alpha.Publishers[0].Id;

            Assert.Same(Email.Users[0], new EmailUserRepository().GetUserById(cruiseControl, Alpha.Id, Email.Id, Email.Users[0].Id));
            Assert.Same(Email.Groups[0], new EmailGroupRepository().GetGroupById(cruiseControl, Alpha.Id, Email.Id, Email.Groups[0].Id));
            Assert.Same(Email.SubjectSettings[0], new SubjectRepository().GetSubjectById(cruiseControl, Alpha.Id, Email.Id, Email.SubjectSettings[0].Id));
            Assert.Same(Email.XslFiles[0], new XslFileRepository().GetXslFileById(cruiseControl, Alpha.Id, Email.Id, Email.XslFiles[0].Id));
            // A valid user id under the xml logger still gives null, since e-mail elements are
            // looked for only under an e-mail publisher.
            Assert.Null(new EmailUserRepository().GetUserById(cruiseControl, Alpha.Id, xmlLogger, Email.Users[0].Id));
            Assert.Null(new EmailGroupRepository().GetGroupById(cruiseControl, Guid.NewGuid(), Email.Id, Email.Groups[0].Id));
            Assert.Null(new SubjectRepository().GetSubjectById(cruiseControl, Alpha.Id, Email.Id, Guid.NewGuid()));
            Assert.Null(new XslFileRepository().GetXslFileById(cruiseControl, Alpha.Id, xmlLogger, Email.XslFiles[0].Id));
        }
    }
}
