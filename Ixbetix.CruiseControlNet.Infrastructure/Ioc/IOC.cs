/*
 * Keeps one process-wide Spring.NET application context built from IOC.xml; GetInstance creates it
 * on the first call under a lock, and Dispose releases it.
 */
using Spring.Context;
using Spring.Context.Support;

namespace Ixbetix.CruiseControlNet.Infrastructure.Ioc
{
    /// <summary>
    /// 依赖注入
    /// </summary>
    public class IOC
    {
        /// <summary>
        /// 单件的实例
        /// </summary>
        private static IOC iocContext;

        /// <summary>
        /// 获取依赖注入
        /// </summary>
        public IApplicationContext ApplicationContext { get; private set; }

        private IOC()
        {
            this.ApplicationContext = new XmlApplicationContext(new[] { "IOC.xml" });
        }

        /// <summary>
        /// 获取依赖注入
        /// </summary>
        /// <returns></returns>
        public static IOC GetInstance()
        {
            //查看是否已存在依赖注入，不存在则创建
            lock(LockObject)
            {
                // The outer lock already serialises callers, so only the first call builds the
                // context; the inner lock re-enters the same monitor.
                if(iocContext == null) lock(LockObject) iocContext = new IOC();
            }

            return iocContext;
        }

        /// <summary>
        /// Method Dispose
        /// </summary>
        public void Dispose()
        {
            // The singleton field is not cleared, so later GetInstance calls return this disposed
            // context.
            this.ApplicationContext.Dispose();
        }

        private static readonly object LockObject = new object();
    }
}
