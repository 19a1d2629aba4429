using System;
using System.Text;
using AopAlliance.Intercept;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.DependencyInjection;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;

namespace Ixbetix.CruiseControlNet.Infrastructure.Aop.Interceptor
{
    /// <summary>
    /// Log Exception Interceptor(AOP)
    /// </summary>
    public class LogExceptionInterceptor : IMethodInterceptor
    {
        /// <summary>
        /// Gets or sets the Log instance
        /// </summary>
        public ILog Log { private get; set; }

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
            catch(Exception exception)
            {
                // Builds entries of the form "message(stack)|" for the exception and then each
                // inner one. For example, an outer exception wrapping one inner exception gives
                // two entries.
                var stackTraceBuild = new StringBuilder();

                Exception temporaryException = exception;

                while(temporaryException != null)
                {
                    stackTraceBuild.AppendFormat("{0}({1})|", temporaryException.Message,
                                                 temporaryException.StackTrace);

                    temporaryException = temporaryException.InnerException;
                }

                // The outer stack trace is appended again after the chain, so it appears twice in
                // the log.
                stackTraceBuild.AppendFormat("{0}",
                                             exception.StackTrace);

                // The [IxbetixStart]/[IxbetixEnd] markers bracket each record in the log text.
                // ReflectedType can be null for some methods, which would throw here and hide the
                // original exception.
                var message = string.Format(
                    "[IxbetixStart]Time-[{0}]; Type-[{1}]; Method-[{2}]; Exception-[{3}];[IxbetixEnd]",
                    DateTime.Now, invocation.Method.ReflectedType.FullName, invocation.Method.Name,
                    stackTraceBuild);

                this.Log.Write(message);
                // A bare rethrow keeps the original stack trace; logging alone does not change the
                // failure seen by callers.
                throw;
            }

            return returnValue;
        }
    }
}
