// Part of the stand-in for Spring.NET's Spring.Aop (Spring.NET is not served by NuGet here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using AopAlliance.Intercept;
using Spring.Aop.Support;

namespace Spring.Aop.Framework.AutoProxy
{
    /// <summary>
    /// A proxy for the interfaces of a target object: each call is mapped to the target's own
    /// method and runs through the interceptors of the advisors that match that method, outermost
    /// first.
    /// </summary>
    internal class InterceptorProxy : RealProxy, IRemotingTypeInfo
    {
        private readonly object target;

        private readonly IList<AttributeMatchMethodPointcutAdvisor> advisors;

        /// <summary>
        /// Unlike Spring.NET, whose AOP proxies are types generated at run time, this stub builds a
        /// remoting proxy on the target's first interface only; CanCastTo then lets a cast to any
        /// other type the target is an instance of succeed.
        /// </summary>
        public InterceptorProxy(object target, IList<AttributeMatchMethodPointcutAdvisor> advisors)
            : base(target.GetType().GetInterfaces()[0])
        {
            this.target = target;
            this.advisors = advisors;
        }

        public string TypeName
        {
            get { return target.GetType().AssemblyQualifiedName; }
            set { }
        }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsInstanceOfType(target);
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var method = (MethodInfo)call.MethodBase;
            if (method.DeclaringType.IsInterface)
            {
                InterfaceMapping map = target.GetType().GetInterfaceMap(method.DeclaringType);
                method = map.TargetMethods[Array.IndexOf(map.InterfaceMethods, method)];
            }

            var interceptors = advisors.Where(advisor => advisor.Matches(method)).Select(advisor => advisor.Advice).ToList();
            try
            {
                object result = new MethodInvocation(target, method, call.Args, interceptors).Proceed();
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception exception)
            {
                return new ReturnMessage(exception, call);
            }
        }

        private class MethodInvocation : IMethodInvocation
        {
            private readonly object target;

            private readonly object[] arguments;

            private readonly IList<IMethodInterceptor> interceptors;

            private int next;

            public MethodInvocation(object target, MethodInfo method, object[] arguments, IList<IMethodInterceptor> interceptors)
            {
                this.target = target;
                this.arguments = arguments;
                this.interceptors = interceptors;
                Method = method;
            }

            public MethodInfo Method { get; private set; }

            public object Proceed()
            {
                if (next < interceptors.Count) return interceptors[next++].Invoke(this);
                try
                {
                    return Method.Invoke(target, arguments);
                }
                catch (TargetInvocationException exception)
                {
                    ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                    throw;
                }
            }
        }
    }
}
