/*
 * Three-part key locating a group inside an email publisher of a project. GroupHandler uses its
 * project, email and group ids to look the group up, and passes the project id on when building
 * notification nodes.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    internal struct EmailGroupKey
    {
        #region Public Properties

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

        #endregion Public Properties

        #region Public Constructors

        public EmailGroupKey(Guid projectId, Guid emailId, Guid id)
            : this()
        {
            ProjectId = projectId;
            EmailId = emailId;
            Id = id;
        }
        #endregion Public Constructors
    }
}
