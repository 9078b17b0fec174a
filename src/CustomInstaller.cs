/*
 * Hooks into the .NET installer pipeline to make a set of Visual Studio templates and assemblies
 * available to the IDE. It does this by copying template files from the install target into the
 * Visual Studio install directory and registering the target folder as an assembly folder in the
 * registry. Uninstall deletes the registry key and the copied files. After either step, devenv is
 * run with /installvstemplates. Both steps find Visual Studio through the registry key for the
 * "Version" context parameter, and Uninstall reads "TargetDir" to learn which file names to
 * delete.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using Microsoft.Win32;
using System.Configuration.Install;

namespace InstallCustomActions
{
    [RunInstaller(true)]
    public class CustomInstaller : Installer
    {
        #region Template locations
        /// <summary>
        /// Each path is relative and is combined with both the install target and the Visual Studio
        /// InstallDir, so the template folder layout is the same on both sides.
        /// </summary>
        private String vbItemTemplatesPath = @"ItemTemplates\VisualBasic".Replace('\\', Path.DirectorySeparatorChar);
        private String csItemTemplatesPath = @"ItemTemplates\CSharp".Replace('\\', Path.DirectorySeparatorChar);
        private String vbProjectTemplatesPath = @"ProjectTemplates\VisualBasic\Acropolis".Replace('\\', Path.DirectorySeparatorChar);
        private String csProjectTemplatesPath = @"ProjectTemplates\CSharp\Acropolis".Replace('\\', Path.DirectorySeparatorChar);
        #endregion

        public CustomInstaller()
        {
            // Both events run devenv /installvstemplates, so the IDE rescans its templates after
            // files are added and again after they are removed.
            AfterInstall += new InstallEventHandler(InstallVSTemplates);
            AfterUninstall += new InstallEventHandler(InstallVSTemplates);
        }

        // Installer Methods
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            // Setup references
            String targetDir = base.Context.Parameters["TargetDir"];
            // The version selects the registry subkey, e.g. "9.0" gives
            // SOFTWARE\Microsoft\VisualStudio\9.0.
            String vsVersion = base.Context.Parameters["Version"];
            // GetVSPath throws if the key or directory is missing, so the install stops before any
            // registry or file changes.
            String vsInstallDir = GetVSPath(vsVersion);

            // Make the Acropolis assemblies available to be referenced
            RegisterAssemblyFolders(targetDir);

            // Install templates
            String[] vbItemTemplates = Directory.GetFiles(Path.Combine(targetDir, vbItemTemplatesPath));
            // GetFiles lists only top-level files and throws if a source folder is absent.
            String[] csItemTemplates = Directory.GetFiles(Path.Combine(targetDir, csItemTemplatesPath));
            String[] vbProjectTemplates = Directory.GetFiles(Path.Combine(targetDir, vbProjectTemplatesPath));
            String[] csProjectTemplates = Directory.GetFiles(Path.Combine(targetDir, csProjectTemplatesPath)); 

            String vbItemDestination = Path.Combine(vsInstallDir, vbItemTemplatesPath);
            String csItemDestination = Path.Combine(vsInstallDir, csItemTemplatesPath);
            String vbProjDestination = Path.Combine(vsInstallDir, vbProjectTemplatesPath);
            String csProjDestination = Path.Combine(vsInstallDir, csProjectTemplatesPath);

            CopyTemplates(vbItemTemplates, vbItemDestination);
            CopyTemplates(csItemTemplates, csItemDestination);
            CopyTemplates(vbProjectTemplates, vbProjDestination);
            CopyTemplates(csProjectTemplates, csProjDestination);
            
            // base.Install raises AfterInstall, so calling it last makes devenv run only after all
            // copies succeed.
            base.Install(stateSaver);
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            // Lookup install based params
            String targetDir = base.Context.Parameters["TargetDir"];
            String vsVersion = base.Context.Parameters["Version"];
            String vsInstallDir = GetVSPath(vsVersion);

            // Remove the assembly path record
            UnregisterAssemblyFolders();

            // Remove templates, keep template folders because other acropolis packages may have been installed
            String vbItemSource = Path.Combine(targetDir, vbItemTemplatesPath);
            String csItemSource = Path.Combine(targetDir, csItemTemplatesPath);
            String vbItemDestination = Path.Combine(vsInstallDir, vbItemTemplatesPath);
            String csItemDestination = Path.Combine(vsInstallDir, csItemTemplatesPath);

            // The file names to delete come from the install target, so only files this package
            // shipped are removed. This relies on TargetDir still holding them when Uninstall
            // runs.
            DeleteTemplates(Directory.GetFiles(vbItemSource), vbItemDestination);
            DeleteTemplates(Directory.GetFiles(csItemSource), csItemDestination);

            // Remove Project Template
            String vbProjDestination = Path.Combine(vsInstallDir, vbProjectTemplatesPath);
            String csProjDestination = Path.Combine(vsInstallDir, csProjectTemplatesPath);

            // Other Acropolis packages share the Acropolis project template folders, so, like item
            // templates, project templates are removed file by file and the folders stay.
            if (Directory.Exists(vbProjDestination))
                DeleteTemplates(Directory.GetFiles(Path.Combine(targetDir, vbProjectTemplatesPath)), vbProjDestination);
            // The project folders are checked first because GetFiles and Delete would throw on a
            // missing destination directory.
            if (Directory.Exists(csProjDestination))
                DeleteTemplates(Directory.GetFiles(Path.Combine(targetDir, csProjectTemplatesPath)), csProjDestination);

            // Calling the base last raises AfterUninstall, which refreshes the IDE template list
            // only after the files are gone.
            base.Uninstall(savedState);
        }

        // Utility/Helper  methods
        private void CopyTemplates(String[] files, String destination)
        {
            // CreateDirectory also creates any missing parent folders of the destination.
            if (!Directory.Exists(destination))
                Directory.CreateDirectory(destination);

            foreach (String file in files)
            {
                // Only the file name is kept, so every template lands flat in the destination
                // folder.
                String destinationFile = Path.Combine(destination, Path.GetFileName(file));

                // Overwrite existing file                
                File.Copy(file, destinationFile, true);
            }
        }

        /// <summary>
        /// File.Delete does nothing for a file that is already gone, so running Uninstall twice
        /// does not fail on a missing template.
        /// </summary>
        private void DeleteTemplates(String[] files, String destination)
        {
            foreach (String file in files)
            {
                String fileToDelete = Path.Combine(destination, Path.GetFileName(file));

                File.Delete(fileToDelete);
            }
        }

        private ProcessStartInfo GetDevEnvStartInfo()
        {
            ProcessStartInfo processStartInfo = null;
            // The Visual Studio path is looked up again from the context here, so this depends on
            // the same "Version" parameter as Install and Uninstall.
            String vsVersion = base.Context.Parameters["Version"];
            String vsInstallDir = GetVSPath(vsVersion);

            processStartInfo = new ProcessStartInfo();
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processStartInfo.FileName = Path.Combine(vsInstallDir, "devenv.exe");            

            return processStartInfo;
        }

        private String GetVSPath(String version)
        {
            String vsInstallDir = String.Empty;
            using RegistryKey vsKey = Registry.LocalMachine.OpenSubKey(String.Format(@"SOFTWARE\Microsoft\VisualStudio\{0}", version));

            if (vsKey == null)
                throw new ApplicationException(String.Format("Unable to find the Visual Studio Registry Key for version: {0}", version));

            // If InstallDir is absent this gives null, Directory.Exists(null) is false, and the
            // exception below reports an empty path.
            vsInstallDir = (String)vsKey.GetValue("InstallDir");

            if (!Directory.Exists(vsInstallDir))
                throw new ApplicationException(String.Format("Unable to find the Visual Studio Directory at: {0}", vsInstallDir));

            return vsInstallDir;
        }

        private void InstallVSTemplates(Object sender, InstallEventArgs e)
        {
            // Devenv /installvstemplates is necessary for the new templates to be shown in the IDE
            ProcessStartInfo dnPSI = GetDevEnvStartInfo();
            // WaitForExit blocks the installer until devenv finishes rebuilding its template
            // cache.
            dnPSI.Arguments = "/installvstemplates";
            using (Process devenv = Process.Start(dnPSI))
                devenv.WaitForExit();
        }

        /// <summary>
        /// The parent AssemblyFolders key is created first because the next line opens it and would
        /// get null without it.
        /// </summary>
        private void RegisterAssemblyFolders(String targetDir)
        {
            // Create it if it doesnt exist
            if (Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NetFramework\AssemblyFolders", true) == null)
                Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NetFramework", true).CreateSubKey("AssemblyFolders");

            // CreateSubKey opens the subkey if it exists, so running the install again reuses the
            // key instead of failing.
            RegistryKey assembliesKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NetFramework\AssemblyFolders", true).CreateSubKey("Acropolis");

            // A null name writes the key's default value, which holds the folder path.
            assembliesKey.SetValue(null, targetDir);
        }

        private void UnregisterAssemblyFolders()
        {
            // The existence check avoids the exception DeleteSubKey throws when the subkey is
            // missing.
            if (Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NetFramework\AssemblyFolders\Acropolis", true) != null)
                Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NetFramework\AssemblyFolders", true).DeleteSubKey("Acropolis");
        }
    }
}
