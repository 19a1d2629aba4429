/*
 * Tags which kind of build task a Task instance is.
 */
namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum TaskType
    {
        MSBuild,
        NUnit,
        Exec
    }
}
