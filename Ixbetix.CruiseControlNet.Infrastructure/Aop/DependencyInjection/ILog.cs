namespace Ixbetix.CruiseControlNet.Infrastructure.Aop.DependencyInjection
{
    /// <summary>
    /// 记录日志的接口
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// 打印日志
        /// </summary>
        /// <param name="message">日志内容</param>
        void Write(string message);
    }
}
