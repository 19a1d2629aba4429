// Stand-in for the AopAlliance.Intercept.IMethodInvocation of Spring.NET's Spring.Aop (Spring.NET is not served by NuGet here).
using System.Reflection;

namespace AopAlliance.Intercept
{
    /// <summary>
    /// One intercepted call of a method.
    /// </summary>
    public interface IMethodInvocation
    {
        /// <summary>
        /// The method of the target object that is called.
        /// </summary>
        MethodInfo Method { get; }

        /// <summary>
        /// Runs the next interceptor, or the method itself after the last one, and returns its result.
        /// </summary>
        object Proceed();
    }
}
