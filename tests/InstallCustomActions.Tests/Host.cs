using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Xunit;

// The tests share one registry folder, the services key and the engine's log: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InstallCustomActions.Tests
{
    /// <summary>
    /// Does the installer host's part for a test: a session from the Windows Installer stand-in,
    /// its properties, the entry point's result, and the engine's log of that run.
    /// </summary>
    public sealed class Host
    {
        public const string Services = @"SYSTEM\CurrentControlSet\Services";
        private static readonly string LogPath = Path.GetTempFileName();

        static Host()
        {
            Environment.SetEnvironmentVariable("MSI_LOG", LogPath);
        }

        public Session Session { get; private set; }
        public ActionResult Result { get; private set; }
        public string Log => File.ReadAllText(LogPath);
        public string this[string property] => Session[property];

        public static Host Run(Func<Session, ActionResult> entryPoint, params string[] properties)
        {
            File.WriteAllText(LogPath, "");
            var host = new Host { Session = Installer.OpenPackage("test.msi", true) };
            foreach (string property in properties)
            {
                int separator = property.IndexOf('=');
                host.Session[property.Substring(0, separator)] = property.Substring(separator + 1);
            }
            host.Result = entryPoint(host.Session);
            return host;
        }

        public static RegistryKey Hklm => RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);

        public static object Value(string key, string name)
        {
            using (RegistryKey k = Hklm.OpenSubKey(key))
                return k?.GetValue(name);
        }

        public static RegistryValueKind Kind(string key, string name)
        {
            using (RegistryKey k = Hklm.OpenSubKey(key))
                return k.GetValueKind(name);
        }

        public static void SetValue(string key, string name, object value, RegistryValueKind kind = RegistryValueKind.String)
        {
            using (RegistryKey k = Hklm.CreateSubKey(key))
                k.SetValue(name, value, kind);
        }

        public static bool KeyExists(string key)
        {
            using (RegistryKey k = Hklm.OpenSubKey(key))
                return k != null;
        }

        /// <summary>
        /// Installs a service as Windows lists it: its key under Services, DisplayName giving the
        /// name's case (Mono's registry keeps key names in lower case).
        /// </summary>
        public static void InstallService(string name)
        {
            SetValue(Services + @"\" + name, "DisplayName", name);
        }

        public static void RemoveServices()
        {
            Hklm.DeleteSubKeyTree(Services, false);
        }

        /// <summary>
        /// A folder under CommonApplicationData, as the actions build it, removed first.
        /// </summary>
        public static string AppData(string name)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), name);
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            return path;
        }
    }
}
