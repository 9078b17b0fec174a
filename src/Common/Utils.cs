/*
 * Helpers shared by the custom actions for Windows Installer product lookup and silent removal,
 * registry reads, writes, copies and deletes, process launching, service lookup, and file moves.
 * Every method that takes a Session writes its inputs or outcome to the installer log.
 * RenameRegistry copies a tree through the recursive RecurseCopyKey before deleting the source.
 * RenameRegistry and DeleteRegKeyIfEmpty both rely on GetParent to reopen a key's parent with
 * write access. The two product helpers catch and log every exception, while the registry, process
 * and file helpers let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;

namespace InstallCustomActions.Common
{
    public static class Utils
    {
        /// <summary>
        /// Takes the first product registered under the upgrade code, switches the installer UI to
        /// silent, and configures that product to InstallState.Absent, which removes it. Failures
        /// are logged and swallowed, so the calling action carries on either way.
        /// </summary>
        public static void TryUninstallProduct(Session session, string upgradeCode, string productName)
        {
            try
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(TryUninstallProduct)}() -> Try to uninstall product '{productName}', upgrade code: {upgradeCode}.");
                var relatedProducts = ProductInstallation.GetRelatedProducts(upgradeCode);
                string productCode = null;
                // Only the first related product is handled; if several products share the upgrade
                // code, the others stay installed.
                if (relatedProducts.Count() > 0)
                    productCode = relatedProducts.First().ProductCode;

                // The product was found - try uninstall it
                if (productCode != null)
                {
                    // Set the UI to silent mode
                    Installer.SetInternalUI(InstallUIOptions.Silent);
                    Installer.ConfigureProduct(productCode, 0, InstallState.Absent, "");
                    session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(TryUninstallProduct)}() -> Product '{productName}' UNINSTALLED, upgrade code: {upgradeCode}, product code: {productCode}.");
                }
                else
                    session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(TryUninstallProduct)}() -> Product '{productName}' NOT FOUND, upgrade code: {upgradeCode}.");
            }
            catch(Exception ex)
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(TryUninstallProduct)}() -> Failed to uninstall product '{productName}', upgrade code: {upgradeCode}.");
                session.Log(ex.ToString());
            }     
        }

        /// <summary>
        /// Returns (true, version string) for the first product under the upgrade code, and (false,
        /// "") when none is found or the lookup throws.
        /// </summary>
        public static Tuple<bool, string> CheckProductIsInstalled(Session session, string upgradeCode, string productName)
        {
            try
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(CheckProductIsInstalled)}() -> Try to find product: {productName}, upgrade code: {upgradeCode}.");
                var relatedProducts = ProductInstallation.GetRelatedProducts(upgradeCode);
                if (relatedProducts != null && relatedProducts.Count() > 0)
                {
                    ProductInstallation product = relatedProducts.First();
                    session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(CheckProductIsInstalled)}() -> Product '{productName}' found, version: {product.ProductVersion.ToString()}, upgrade code: {upgradeCode}.");
                    return new Tuple<bool, string>(true, product.ProductVersion.ToString());
                }
            }
            catch (Exception ex)
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(CheckProductIsInstalled)}() -> Failed to find product: {productName}, upgrade code: {upgradeCode}.");
                session.Log(ex.ToString());
            }

            return new Tuple<bool, string>(false, "");
        }

        public static void SetRegistryValue(Session session, RegistryHive registryHive, RegistryView registryView, RegistryValueKind registryValueKind, string path, string name, object value, bool overwrite)
        {
            session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(SetRegistryValue)}() -> RegistryHive: {registryHive}, RegistryView: {registryView}, RegistryValueKind: {registryValueKind}, Path: {path}, Name: {name}, Value: {value}, Overwrite: {overwrite}.");
            // CreateSubKey opens the key or creates any missing part of the path, so the write
            // also works when the key does not exist yet.
            using var key = RegistryKey.OpenBaseKey(registryHive, registryView).CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
            object regVal = key.GetValue(name);
            // With overwrite false, an existing value of any kind is kept and nothing is written;
            // a missing value is written whatever overwrite says.
            if (!overwrite && regVal != null)
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(SetRegistryValue)}() -> Registry '{name}' exists, will not overwrite it. Value: {regVal}.");
                return;
            }

            // For the String kind the object is converted with ToString, so an int 5 is stored as
            // "5". Other kinds pass the object unchanged, and SetValue throws if its type does not
            // suit the kind.
            key.SetValue(name, registryValueKind == RegistryValueKind.String ? value.ToString() : value, registryValueKind);
        }

        public static object GetRegistryValue(Session session, RegistryHive registryHive, RegistryView registryView, string path, string name)
        {
            session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(GetRegistryValue)}() -> RegistryHive: {registryHive}, RegistryView: {registryView}, Path: {path}, Name: {name}.");
            // OpenSubKey returns null rather than throwing when the path is missing, which the
            // check below relies on.
            using var key = RegistryKey.OpenBaseKey(registryHive, registryView).OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
            if (key == null)
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(GetRegistryValue)}() -> Registry key '{path}' does not exist.");
                return null;
            }

            object regVal = key.GetValue(name);
            if (regVal == null)
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(GetRegistryValue)}() -> Registry value '{name}' does not exist, key: {path}.");

            return regVal;
        }

        public static bool TestRegistryValue(Session session, RegistryHive registryHive, RegistryView registryView, string path, string name)
        {
            session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(TestRegistryValue)}() -> RegistryHive: {registryHive}, RegistryView: {registryView}, Path: {path}, Name: {name}.");
            // True only when both the key and the named value exist.
            return GetRegistryValue(session, registryHive, registryView, path, name) != null;
        }

        /// <summary>
        /// Copies the source key tree into a newly created destination key, then deletes the source
        /// tree. It returns early without change if the source is missing or the destination
        /// already exists, so it never merges into an existing key.
        /// </summary>
        public static void RenameRegistry(Session session, RegistryHive registryHive, RegistryView registryView, string sourceKey, string destKey)
        {
            session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(RenameRegistry)}() -> RegistryHive: {registryHive}, RegistryView: {registryView}, Source key: {sourceKey}, Destination key: {destKey}.");
            using RegistryKey baseKey = RegistryKey.OpenBaseKey(registryHive, registryView);
            using RegistryKey sourceRegistry = baseKey.OpenSubKey(sourceKey, RegistryKeyPermissionCheck.ReadSubTree);
            if (sourceRegistry == null)
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(RenameRegistry)}() ->  Source key '{sourceKey}' does not exist - EXIT.");
                return;
            }

            RegistryKey destinationRegistry = baseKey.OpenSubKey(destKey, RegistryKeyPermissionCheck.ReadSubTree);
            if (destinationRegistry != null)
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(RenameRegistry)}() ->  Destination key '{destKey}' exists - EXIT.");
                destinationRegistry.Close();
                return;
            }

            // The destination is filled before the source is deleted, so an exception during the
            // copy leaves the source tree in place.
            using (destinationRegistry = baseKey.CreateSubKey(destKey, RegistryKeyPermissionCheck.ReadWriteSubTree))
                RecurseCopyKey(sourceRegistry, destinationRegistry);

            // Get parent and delete renamed registry
            using var parent = GetParent(baseKey, sourceRegistry, RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (parent != null)
            {
                // For sourceKey "Software\A\B" this gives subKeyName "B", which is deleted under
                // the parent from GetParent. With no backslash, LastIndexOf returns -1 and the
                // whole string is used.
                int keyIndex = sourceKey.LastIndexOf("\\");
                string subKeyName = sourceKey.Substring(keyIndex + 1);
                parent.DeleteSubKeyTree(subKeyName);
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(RenameRegistry)}() -> Destination registry '{destKey}' sub-key tree DELETED.");
            }
            else
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(RenameRegistry)}() ->  Unable to get parent of destination registry key: {destKey}, will not delete registry after rename.");
        }

        /// <summary>
        /// Deletes regKey only when it has neither sub-keys nor values. subKey must be the last
        /// segment of regKey, because it is deleted from regKey's parent, e.g. regKey
        /// "Software\A\B" with subKey "B".
        /// </summary>
        public static void DeleteRegKeyIfEmpty(Session session, RegistryHive registryHive, RegistryView registryView, string regKey, string subKey)
        {
            session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(DeleteRegKeyIfEmpty)}() -> RegistryHive: {registryHive}, RegistryView: {registryView}, Registry key: {regKey}, last sub-key: {subKey}.");
            using RegistryKey baseKey = RegistryKey.OpenBaseKey(registryHive, registryView);
            using RegistryKey registry = baseKey.OpenSubKey(regKey, RegistryKeyPermissionCheck.ReadSubTree);
            if (registry == null)
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(DeleteRegKeyIfEmpty)}() -> Registry key '{regKey}' is NULL.");
                return;
            }

            // A key with any sub-key is kept even if those sub-keys are themselves empty.
            if (registry.GetSubKeyNames().Length > 0)
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(DeleteRegKeyIfEmpty)}() -> Registry key '{regKey}' has sub-keys, do not delete it.");
                return;
            }

            if (registry.GetValueNames().Length > 0)
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(DeleteRegKeyIfEmpty)}() -> Parent key '{regKey}' has values, do not delete it.");
                return;
            }

            // Get parent and delete the empty registry key
            using var parent = GetParent(baseKey, registry, RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (parent != null)
            {
                parent.DeleteSubKey(subKey);
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(DeleteRegKeyIfEmpty)}() -> Registry key '{regKey}' DELETED.");
            }
            else
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(DeleteRegKeyIfEmpty)}() ->  Unable to get parent of registry key: {regKey}.");

        }

        /// <summary>
        /// Blocks until the process exits. The exit code is only logged, not returned or checked,
        /// so a failing command does not fail the caller.
        /// </summary>
        public static void ExecuteCommand(Session session, string executable, string arguments, ProcessWindowStyle processWindowStyle)
        {
            using Process p = new Process();
            p.StartInfo.FileName = executable;
            p.StartInfo.Arguments = arguments;
            p.StartInfo.WindowStyle = processWindowStyle;
            p.Start();
            p.WaitForExit();
            session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(ExecuteCommand)}() -> Process: {executable}, args: {arguments}, exist code: {p.ExitCode}.");
        }

        /// <summary>
        /// Returns the first service, in ServiceController.GetServices order, whose ServiceName is
        /// in namesToCheck; matching follows the set's comparer. If nothing matches, serviceName is
        /// "" and the result is false.
        /// </summary>
        public static bool FindServiceName(HashSet<string> namesToCheck, out string serviceName)
        {
            foreach (ServiceController service in ServiceController.GetServices())
            {
                if (namesToCheck.Contains(service.ServiceName))
                {
                    serviceName = service.ServiceName;
                    return true;
                }
            }
            serviceName = ""; 
            return false;
        }

        public static bool CheckServicePresent(string serviceName)
        {
            foreach (ServiceController service in ServiceController.GetServices())
            {
                // String == is ordinal and case-sensitive, so "MyService" does not match
                // "myservice".
                if (service.ServiceName == serviceName)
                    return true;
            }
            return false;
        }

        public static string RemoveLastBackslashes(string path)
        {
            if (path == null)
                return null;

            // Removes every trailing backslash, not just one: "C:\Logs\\" becomes "C:\Logs", "C:\"
            // becomes "C:", and "\" becomes "".
            while (path.EndsWith("\\"))
                path = path.Substring(0, path.Length - 1);

            return path;
        }

        /// <summary>
        /// Returns false without moving when the destination already exists or the source is
        /// missing, and true after a move. After moving, it deletes oldFileDirectory if nothing is
        /// left in it.
        /// </summary>
        public static bool MoveFile(Session session, string sourceFileName, string destFileName, string oldFileDirectory)
        {
            string logInfo = $"old file: {sourceFileName} -> new file: {destFileName}";
            session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(MoveFile)}() -> {nameof(MoveFile)} invoked, {logInfo}.");
            if (File.Exists(destFileName))
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(MoveFile)}() -> New file '{destFileName}' already exists.");
                return false;
            }

            if (!File.Exists(sourceFileName))
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(MoveFile)}() -> Old file '{sourceFileName}' does not exist.");
                return false;
            }

            // Before moving the file make sure the dir tree exists
            FileInfo fileInfo = new FileInfo(destFileName);
            // Directory.Create does nothing for folders that already exist, so it only adds the
            // missing parts of the destination path.
            fileInfo.Directory.Create();

            File.Move(sourceFileName, destFileName);

            // Check if old dir is empty - plugin settings files might be stored in the same directory
            if (!Directory.EnumerateFileSystemEntries(oldFileDirectory).Any())
            {
                session.Log($"InstallCustomActions.Common.{nameof(Utils)}.{nameof(MoveFile)}() -> Directory '{oldFileDirectory}' is empty - delete it.");
                Directory.Delete(oldFileDirectory);
            }
            return true;
        }

        private static void RecurseCopyKey(RegistryKey sourceKey, RegistryKey destinationKey)
        {
            foreach (string valueName in sourceKey.GetValueNames())
            {
                // DoNotExpandEnvironmentNames keeps strings such as %SystemRoot% unexpanded, and
                // GetValueKind carries over the original kind, so each copied value matches its
                // source.
                object objValue = sourceKey.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                var regValKind = sourceKey.GetValueKind(valueName);
                destinationKey.SetValue(valueName, objValue, regValKind);
            }

            // Sub-keys are copied depth first; each opened and created handle is disposed once its
            // subtree is done.
            foreach (string sourceSubKeyName in sourceKey.GetSubKeyNames())
            {
                using var sourceSubkey = sourceKey.OpenSubKey(sourceSubKeyName);
                using var destSubKey = destinationKey.CreateSubKey(sourceSubKeyName);
                RecurseCopyKey(sourceSubkey, destSubKey);
            }
        }

        /// <summary>
        /// regKey.Name includes the hive, e.g. "HKEY_LOCAL_MACHINE\Software\A\B". Taking the text
        /// after the first backslash through the last one gives "Software\A\", which is opened from
        /// baseKey. The result is null when that parent cannot be found.
        /// </summary>
        private static RegistryKey GetParent(RegistryKey baseKey, RegistryKey regKey, RegistryKeyPermissionCheck permissionCheck)
        {
            int firstBackslash = regKey.Name.IndexOf("\\");
            int lastBackslash = regKey.Name.LastIndexOf("\\");
            string subKey = regKey.Name.Substring(firstBackslash + 1, lastBackslash - firstBackslash);
            return baseKey.OpenSubKey(subKey, permissionCheck);
        }
    }
}
