/*
 * Read-only triple of GUIDs locating an XSL file: the project id, the email id and the file's own
 * id.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ParserModule
{
    struct XslFileKey
    {
        public Guid ProjectId { get; private set; }

        public Guid EmailId { get; private set; }

        public Guid Id { get; private set; }

        public XslFileKey(Guid projectId, Guid emailId, Guid id)
            : this()
        {
            ProjectId = projectId;
            EmailId = emailId;
            Id = id;
        }
    }
}
