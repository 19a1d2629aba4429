using System;

namespace Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute
{
    /// <summary>
    /// 输出异常信息
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class LogExceptionAttribute : Attribute
    {
    }
}
