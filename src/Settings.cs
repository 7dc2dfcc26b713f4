/*
 * Holds the argument length limits and the command names Main accepts, matched case-insensitively.
 */
namespace Siemens.Simatic.PlcSim.Advanced.AdapterConfigurator
{
    public static class Settings
    {
        public const int MaxCommandLength = 50;
        public const int MaxAdapterNameLength = 200;

        public enum Command
        {
            EnableVirtualSwitch,
            ResetAndEnableVirtualSwitch,
            DisableVirtualSwitch,
            ResetVirtualSwitchAndIPv6
        }
    }
}
