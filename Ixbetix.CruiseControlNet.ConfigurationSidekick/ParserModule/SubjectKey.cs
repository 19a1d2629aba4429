/*
 * Three-Guid key of project, publisher and subject ids. SubjectHandler passes all three to the
 * subject repository to find one subject setting of an email publisher.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    internal struct SubjectKey
    {
        public Guid ProjectId
        {
            get;
            private set;
        }

        public Guid PublisherId
        {
            get;
            private set;
        }

        public Guid Id
        {
            get;
            private set;
        }

        public SubjectKey(Guid projectId, Guid publisherId, Guid id)
            : this()
        {
            ProjectId = projectId;
            PublisherId = publisherId;
            Id = id;
        }
    }
}
