// Stand-in for the adapter configuration library and the virtual switch driver behind it: Windows-only
// outside code that can't be had here. It checks the adapter against this machine's network interfaces
// and keeps the adapters whose virtual switch is on in a plain text file in the temp folder, one a line.
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace Siemens.Simatic.PlcSim.Advanced
{
    public interface IConfigureAdaptersNET
    {
        bool ConfigureVirtualSwitch(string adapterName, bool enableVirtualSwitch);
        bool ResetNetworkSettings();
    }

    public class IConfigureAdaptersNETImpl : IConfigureAdaptersNET
    {
        public static readonly string SwitchedOnListPath = Path.Combine(Path.GetTempPath(), "virtual-switch-on.txt");

        public bool ConfigureVirtualSwitch(string adapterName, bool enableVirtualSwitch)
        {
            if ( !NetworkInterface.GetAllNetworkInterfaces().Any(adapter => adapter.Name == adapterName) ) {
                return false;
            }
            var others = (File.Exists(SwitchedOnListPath) ? File.ReadAllLines(SwitchedOnListPath) : Array.Empty<string>())
                .Where(name => name != adapterName);
            File.WriteAllLines(SwitchedOnListPath, enableVirtualSwitch ? others.Append(adapterName) : others);
            return true;
        }

        public bool ResetNetworkSettings()
        {
            File.Delete(SwitchedOnListPath);
            return true;
        }
    }
}
