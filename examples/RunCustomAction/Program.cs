using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using InstallCustomActions;
using Microsoft.Deployment.WindowsInstaller;

namespace RunCustomAction
{
    /// <summary>
    /// Does the host's part for this library: the installer's for a custom action (a session, its
    /// properties, the entry point bound by name) and InstallUtil's for CustomInstaller.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0 || args.Skip(1).Any(arg => arg.IndexOf('=') <= 0))
            {
                Console.WriteLine("Usage: RunCustomAction <EntryPoint> [NAME=VALUE ...] | RunCustomAction install|uninstall TargetDir=<dir> Version=<v>");
                return 1;
            }

            if (args[0] == "install" || args[0] == "uninstall")
                return RunInstaller(args[0], args.Skip(1).ToArray());

            MethodInfo[] entryPoints = typeof(CustomActions).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.GetCustomAttributes(typeof(CustomActionAttribute), false).Length > 0).ToArray();
            MethodInfo entryPoint = entryPoints.FirstOrDefault(m => m.Name == args[0]);
            if (entryPoint == null)
            {
                Console.WriteLine($"Unknown entry point: {args[0]}. Known entry points: {string.Join(", ", entryPoints.Select(m => m.Name))}.");
                return 1;
            }

            // The stand-in engine does not read the package: the session starts with no properties.
            using (Session session = Installer.OpenPackage("InstallCustomActions.msi", true))
            {
                foreach (string property in args.Skip(1))
                    session[Name(property)] = Value(property);

                ActionResult result = (ActionResult)entryPoint.Invoke(null, new object[] { session });
                Console.WriteLine($"{entryPoint.Name}: {result}");
                return result == ActionResult.Failure ? 1 : 0;
            }
        }

        private static int RunInstaller(string action, string[] parameters)
        {
            try
            {
                // Set one by one: Mono's InstallContext would keep a leading '/' in a name and
                // lower the case of a value.
                var context = new System.Configuration.Install.InstallContext();
                foreach (string parameter in parameters)
                    context.Parameters[Name(parameter).TrimStart('/')] = Value(parameter);

                var installer = new CustomInstaller { Context = context };
                if (action == "install")
                    installer.Install(new Hashtable());
                else
                    installer.Uninstall(new Hashtable());
                Console.WriteLine($"CustomInstaller: {action} completed.");
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"CustomInstaller: {action} failed: {ex.Message}");
                return 1;
            }
        }

        private static string Name(string nameValue) => nameValue.Substring(0, nameValue.IndexOf('='));

        private static string Value(string nameValue) => nameValue.Substring(nameValue.IndexOf('=') + 1);
    }
}
