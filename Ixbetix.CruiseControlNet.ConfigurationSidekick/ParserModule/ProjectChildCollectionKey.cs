/*
 * Two-Guid key of a project id and the id of an item held by that project, such as a publisher or
 * a project permission.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    internal struct ProjectChildCollectionKey
    {
        public Guid ProjectId
        {
            get;
            private set;
        }

        public Guid Id
        {
            get;
            private set;
        }

        public ProjectChildCollectionKey(Guid projectId, Guid id)
            : this()
        {
            ProjectId = projectId;
            Id = id;
        }
    }
}
