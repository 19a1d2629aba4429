/*
 * Adapts the ILog interface to a log4net logger looked up by name when constructed.
 */
using log4net;
using Ixbetix.CruiseControlNet.Infrastructure.Aop.DependencyInjection;

namespace Ixbetix.CruiseControlNet.Infrastructure.Aop.DependencyInjection
{
    /// <summary>
    /// 日记记录的实现
    /// </summary>
    public class Log4NetLog : ILog
    {
        /// <summary>
        /// 提供记录日的接口
        /// </summary>
        private log4net.ILog Log { get; set; }

        public Log4NetLog(string loggerName)
        {
            this.Log = LogManager.GetLogger(loggerName);
        }

        #region ILog Members
        /// <summary>
        /// 打印日志
        /// </summary>
        /// <param name="message">日志内容</param>
        public void Write(string message)
        {
            // Every message is written at Error level, whatever it says, so the logger's
            // configuration must let Error through for it to appear.
            this.Log.Error(message);
        }

        #endregion
    }
}
