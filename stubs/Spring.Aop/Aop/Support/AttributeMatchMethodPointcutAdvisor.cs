// Stand-in for Spring.NET's Spring.Aop.Support.AttributeMatchMethodPointcutAdvisor (Spring.NET is not served by NuGet here).
using System;
using System.Reflection;
using AopAlliance.Intercept;

namespace Spring.Aop.Support
{
    /// <summary>
    /// Applies <see cref="Advice"/> to the methods that carry <see cref="Attribute"/>. Where several
    /// advisors apply to one method, the lower <see cref="Order"/> runs outside the higher.
    /// </summary>
    public class AttributeMatchMethodPointcutAdvisor
    {
        public IMethodInterceptor Advice { get; set; }

        public Type Attribute { get; set; }

        public int Order { get; set; }

        public bool Matches(MethodInfo method)
        {
            return method.IsDefined(Attribute, true);
        }
    }
}
