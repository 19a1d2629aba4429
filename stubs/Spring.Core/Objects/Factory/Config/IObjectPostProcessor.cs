// Stand-in for Spring.NET's Spring.Objects.Factory.Config.IObjectPostProcessor (Spring.NET is not served by NuGet here).
namespace Spring.Objects.Factory.Config
{
    /// <summary>
    /// Created before the other objects of a context, and handed each of them once it is
    /// configured; what it returns (the object itself or a wrapper) is what callers get.
    /// </summary>
    public interface IObjectPostProcessor
    {
        object PostProcessAfterInitialization(object instance, string objectName);
    }
}
