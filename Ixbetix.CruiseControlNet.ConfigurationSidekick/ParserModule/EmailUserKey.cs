/*
 * Three-Guid key of project, email publisher and user ids, which EmailUserKeyUtil produces from a
 * '#'-separated node key.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    internal struct EmailUserKey
    {
        public Guid ProjectId
        {
            get;
            private set;
        }

        public Guid EmailId
        {
            get;
            private set;
        }

        public Guid Id
        {
            get;
            private set;
        }

        public EmailUserKey(Guid projectId, Guid emailId, Guid id)
            : this()
        {
            ProjectId = projectId;
            EmailId = emailId;
            Id = id;
        }
    }
}
