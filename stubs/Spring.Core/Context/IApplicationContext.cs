// Stand-in for Spring.NET's Spring.Context.IApplicationContext (Spring.NET is not served by NuGet here).
using System;
using System.Collections;

namespace Spring.Context
{
    /// <summary>
    /// The objects that an XML file defines, looked up by their names.
    /// </summary>
    public interface IApplicationContext : IDisposable
    {
        /// <summary>
        /// The object named <paramref name="name"/>; throws NoSuchObjectDefinitionException for an
        /// unknown name.
        /// </summary>
        object this[string name] { get; }

        /// <summary>
        /// Every object whose definition's type can be assigned to <paramref name="type"/>, by name.
        /// </summary>
        IDictionary GetObjectsOfType(Type type);
    }
}
