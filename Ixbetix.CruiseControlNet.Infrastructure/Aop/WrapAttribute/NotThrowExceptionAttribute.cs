/*
 * Marker attribute allowed only on methods; it holds no data.
 */
using System;

namespace Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute
{
    [AttributeUsage(AttributeTargets.Method)]
    public class NotThrowExceptionAttribute : Attribute
    {
    }
}
