using System;
using AopAlliance.Intercept;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;

namespace Ixbetix.CruiseControlNet.Infrastructure.Aop.Interceptor
{
    /// <summary>
    /// Not Throw Exception Interceptor(AOP)
    /// </summary>
    public class NotThrowExceptionInterceptor : IMethodInterceptor
    {
        /// <summary>
        /// Implement this method to perform extra treatments before and
        /// after the invocation. Polite implementations would certainly
        /// like to invoke {@link Joinpoint#proceed()}.
        /// </summary>
        /// <param name="invocation">Description copied from interface: IMethodInterceptor
        /// The method invocation that is being intercepted.</param>
        /// <returns>the result of the call to {@link Joinpoint#proceed()}; might be intercepted by the
        /// interceptor.
        /// </returns>
        /// <exception cref="Exception">if the interceptors or the target-object throws an exception.</exception>
        public object Invoke(IMethodInvocation invocation)
        {
            object returnValue = null;

            try
            {
                returnValue = invocation.Proceed();
            }
            catch
            {
                Type type = invocation.Method.ReturnType;

                // Any value type not listed below, such as a struct, DateTime or Guid, gets its
                // default instance, so that the proxy can unbox it.
                if(type.IsValueType)
                {
                    // This compares the type name with culture-sensitive, case-insensitive
                    // matching instead of a direct type check.
                    if(type.FullName != null && type.FullName.Equals("System.Boolean", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = false;
                    }
                    else if(type.IsEnum)
                    {
                        // The zero of the enum type itself, which unboxes whatever its underlying
                        // type.
                        returnValue = Activator.CreateInstance(type);
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.Int16", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Each zero is boxed as the exact return type, because unboxing needs an
                        // exact type match. For example, a plain 0 would not unbox to a short.
                        returnValue = (short)0;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.UInt16", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = (ushort)0;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.Int32", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = 0;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.UInt32", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = 0U;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.Int64", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = 0L;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.UInt64", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = 0UL;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.Single", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = 0.0F;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.Double", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = 0.0D;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.Decimal", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = 0M;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.Char", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = '\0';
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.SByte", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = (sbyte)0;
                    }
                    else if(type.FullName != null && type.FullName.Equals("System.Byte", StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnValue = byte.MinValue;
                    }
                    else
                    {
                        returnValue = Activator.CreateInstance(type);
                    }
                }
                else
                {
                    // For reference types and void, null is returned. All exceptions are
                    // swallowed, including those from other interceptors.
                    returnValue = null;
                }
            }

            return returnValue;
        }
    }
}
