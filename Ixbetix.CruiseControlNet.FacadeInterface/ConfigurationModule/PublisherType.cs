/*
 * Tags which kind of publisher a Publisher instance is, as set by subclass constructors such as
 * Email's.
 */
namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum PublisherType
    {
        XmlLogger,
        Email,
        ArtifactCleanup
    }
}
