using Ixbetix.CruiseControlNet.Infrastructure.Aop.DependencyInjection;

namespace Ixbetix.CruiseControlNet.Infrastructure.Aop.DependencyInjection
{
    /// <summary>
    /// Write nothing
    /// </summary>
    public class DefaultDebugLog : ILog
    {
        /// <summary>
        /// Nothing to do
        /// </summary>
        /// <param name="message">Any content</param>
        public void Write(string message)
        {
        }
    }
}
