// Stand-in for Spring.NET's Spring.Aop.Framework.AutoProxy.DefaultAdvisorAutoProxyCreator (Spring.NET is not served by NuGet here).
using System.Linq;
using Spring.Aop.Support;
using Spring.Context;
using Spring.Objects.Factory.Config;

namespace Spring.Aop.Framework.AutoProxy
{
    /// <summary>
    /// Wraps each object of the context that has a method matched by one of the context's
    /// advisors, so that calls through its interfaces run through the advisors' interceptors.
    /// </summary>
    public class DefaultAdvisorAutoProxyCreator : IObjectPostProcessor, IApplicationContextAware
    {
        public IApplicationContext ApplicationContext { private get; set; }

        public object PostProcessAfterInitialization(object instance, string objectName)
        {
            var advisors = ApplicationContext.GetObjectsOfType(typeof(AttributeMatchMethodPointcutAdvisor)).Values
                                             .Cast<AttributeMatchMethodPointcutAdvisor>()
                                             .OrderBy(advisor => advisor.Order)
                                             .ToList();
            bool advised = instance.GetType().GetMethods().Any(method => advisors.Any(advisor => advisor.Matches(method)));
            if (!advised || instance.GetType().GetInterfaces().Length == 0) return instance;

            return new InterceptorProxy(instance, advisors).GetTransparentProxy();
        }
    }
}
