using System;
using System.Windows.Forms;
using AopAlliance.Intercept;

namespace Ixbetix.CruiseControlNet.Infrastructure.Aop.Interceptor
{
    /// <summary>
    /// 异常消息显示拦截器
    /// </summary>
    public class ExceptionMessageBoxInterceptor : IMethodInterceptor
    {
        /// <summary>
        /// Implement this method to perform extra treatments before and
        /// after the invocation. Polite implementations would certainly
        /// like to invoke {@link Joinpoint#proceed()}.
        /// </summary>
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
                // Only the outer message is shown; inner exceptions and stack traces are not. The
                // dialog blocks the calling thread until it is closed.
                MessageBox.Show(string.Format("{0} Please use the analyzer to check log-file.log file which is in the application root folder", exception.Message), "Error!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                // The exception still propagates after the user closes the dialog.
                throw;
            }

            return returnValue;
        }
    }
}
