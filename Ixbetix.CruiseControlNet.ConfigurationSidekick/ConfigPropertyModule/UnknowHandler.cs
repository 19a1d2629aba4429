/*
 * Ends the property lookup chain. It gives null for any node that no earlier handler claimed.
 */
namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal class UnknowHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            return null;
        }

        #endregion Public Methods
    }
}
