// Stand-in for the Service Control Manager's list of services, as System.ServiceProcess.dll
// gives it, for Mono on Linux (whose ServiceController.GetServices() is not implemented).
// Built with mcs and found through MONO_PATH ahead of Mono's own assembly. As on Windows, the
// service database is the registry key SYSTEM\CurrentControlSet\Services (HKLM, 64-bit view):
// each subkey is an installed service. Mono's registry keeps key names in lower case, so a
// service's DisplayName value, where it spells the same name, gives the name its case.
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.ServiceProcess
{
    public class ServiceController
    {
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services";

        public string ServiceName { get; private set; }

        public static ServiceController[] GetServices()
        {
            using (RegistryKey services = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(ServicesKey))
            {
                if (services == null)
                    return new ServiceController[0];

                return services.GetSubKeyNames().Select(name =>
                {
                    using (RegistryKey service = services.OpenSubKey(name))
                    {
                        string displayName = service.GetValue("DisplayName") as string;
                        bool sameName = string.Equals(displayName, name, StringComparison.OrdinalIgnoreCase);
                        return new ServiceController { ServiceName = sameName ? displayName : name };
                    }
                }).ToArray();
            }
        }
    }
}
