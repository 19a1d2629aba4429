/*
 * Three-Guid key of project id, NUnit id and item id. The constructor sets all three, and they
 * stay read-only outside the struct.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    internal struct AssemblyKey
    {
        public Guid ProjectId
        {
            get;
            private set;
        }

        public Guid NUnitId
        {
            get;
            private set;
        }

        public Guid Id
        {
            get;
            private set;
        }

        public AssemblyKey(Guid projectId, Guid nunitId, Guid id)
            : this()
        {
            ProjectId = projectId;
            NUnitId = nunitId;
            Id = id;
        }
    }
}
