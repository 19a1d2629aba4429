// Stand-in for Spring.NET's Spring.Objects.Factory.NoSuchObjectDefinitionException (Spring.NET is not served by NuGet here).
using System;

namespace Spring.Objects.Factory
{
    /// <summary>
    /// Thrown when a context is asked for a name that no object definition has.
    /// </summary>
    public class NoSuchObjectDefinitionException : Exception
    {
        public NoSuchObjectDefinitionException(string name)
            : base(string.Format("No object named '{0}' is defined.", name))
        {
        }
    }
}
