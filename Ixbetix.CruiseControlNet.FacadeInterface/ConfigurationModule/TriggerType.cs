/*
 * Tags which kind of trigger a Trigger instance is, as the IntervalTrigger constructor does.
 */
namespace Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule
{
    public enum TriggerType
    {
        IntervalTrigger,
        CronTrigger
    }
}
