// Stand-in for the AopAlliance.Intercept.IMethodInterceptor of Spring.NET's Spring.Aop (Spring.NET is not served by NuGet here).
namespace AopAlliance.Intercept
{
    /// <summary>
    /// Advice that runs around a method call; it calls <see cref="IMethodInvocation.Proceed"/> to go on.
    /// </summary>
    public interface IMethodInterceptor
    {
        object Invoke(IMethodInvocation invocation);
    }
}
