using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    /// <summary>
    /// Parsed form of a tree key naming a project and a child item within it.
    /// </summary>
    struct ProjectChildCollectionKey
    {
        public Guid ProjectId { get; private set; }

        public Guid Id { get; private set; }

        public ProjectChildCollectionKey(Guid projectId, Guid id)
            : this()
        {
            ProjectId = projectId;
            Id = id;
        }
    }
}
