/*
 * Gives an object a read-only Guid Id, the kind of key the repository lookups take.
 */
using System;

namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public interface IPrimaryKey
    {
        Guid Id { get; }
    }
}
