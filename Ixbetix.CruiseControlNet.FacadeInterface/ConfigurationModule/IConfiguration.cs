/*
 * Loads a CruiseControl configuration from a file path, saves one back to a path, and exposes the
 * current one.
 */
namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public interface IConfiguration
    {
        CruiseControl CruiseControl { get; }

        CruiseControl Load(string filePath);
        void Save(string filePath,CruiseControl cruiseControl);
    }
}
