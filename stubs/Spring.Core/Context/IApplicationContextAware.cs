// Stand-in for Spring.NET's Spring.Context.IApplicationContextAware (Spring.NET is not served by NuGet here).
namespace Spring.Context
{
    /// <summary>
    /// An object that is handed the context that created it.
    /// </summary>
    public interface IApplicationContextAware
    {
        IApplicationContext ApplicationContext { set; }
    }
}
