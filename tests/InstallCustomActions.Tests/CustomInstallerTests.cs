/*
 * Tests for CustomInstaller, driven with TargetDir and Version in its InstallContext. The
 * constructor builds a target folder with one zip per template folder, each zip's text being its
 * folder name, and an IDE folder stored as InstallDir under the 9.0 key; Dispose deletes both
 * folders. Install must copy the zips into the IDE folder and register TargetDir, and Uninstall
 * must remove exactly what was added.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Xunit;

namespace InstallCustomActions.Tests
{
    public class CustomInstallerTests : IDisposable
    {
        /// <summary>
        /// GUID folder names under the temp path give each test instance files of its own, since
        /// xunit builds a new instance for every test.
        /// </summary>
        private readonly string targetDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string ideDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private static readonly string[] Templates = { "ItemTemplates/VisualBasic", "ItemTemplates/CSharp", "ProjectTemplates/VisualBasic/Acropolis", "ProjectTemplates/CSharp/Acropolis" };

        public CustomInstallerTests()
        {
            foreach (string folder in Templates)
            {
                Directory.CreateDirectory(Path.Combine(targetDir, folder));
                File.WriteAllText(Path.Combine(targetDir, folder, "Acropolis.zip"), folder);
            }
            Directory.CreateDirectory(ideDir);
            Host.SetValue(@"SOFTWARE\Microsoft\VisualStudio\9.0", "InstallDir", ideDir);
            // The parent of the AssemblyFolders entry that Install is expected to write is made to
            // exist before each test.
            Host.Hklm.CreateSubKey(@"Software\Microsoft\.NetFramework").Close();
        }

        public void Dispose()
        {
            Directory.Delete(targetDir, true);
            Directory.Delete(ideDir, true);
        }

        private static CustomInstaller Installer(string targetDir, string version)
        {
            var installer = new CustomInstaller { Context = new InstallContext() };
            installer.Context.Parameters["TargetDir"] = targetDir;
            installer.Context.Parameters["Version"] = version;
            return installer;
        }

        [Fact]
        public void Install_CopiesTheTemplatesAndRegistersTheAssemblies_AndUninstallRemovesThem()
        {
            Installer(targetDir, "9.0").Install(new Hashtable());

            foreach (string folder in Templates)
                Assert.Equal(folder, File.ReadAllText(Path.Combine(ideDir, folder, "Acropolis.zip")));
            // The empty name reads the key's default value, which must hold TargetDir.
            Assert.Equal(targetDir, Host.Value(@"Software\Microsoft\.NetFramework\AssemblyFolders\Acropolis", ""));

            // Templates of other packages, in the item and in the shared Acropolis project folders, stay.
            string[] others = { Path.Combine(ideDir, "ItemTemplates/CSharp", "Other.zip"), Path.Combine(ideDir, "ProjectTemplates/CSharp/Acropolis", "Other.zip") };
            foreach (string other in others)
                File.WriteAllText(other, "other");
            Installer(targetDir, "9.0").Uninstall(new Hashtable());

            string[] left = Directory.GetFiles(ideDir, "*", SearchOption.AllDirectories);
            // GetFiles promises no order, so the result is sorted ordinally to match others, whose
            // ItemTemplates path already sorts before its ProjectTemplates path.
            Array.Sort(left, StringComparer.Ordinal);
            Assert.Equal(others, left);
            Assert.False(Host.KeyExists(@"Software\Microsoft\.NetFramework\AssemblyFolders\Acropolis"));
        }

        [Fact]
        public void Install_WithoutThatVisualStudio_FailsWithItsMessage()
        {
            // Only the 9.0 key is created by the constructor, so asking for 8.0 must fail with
            // this exact message.
            var error = Assert.Throws<ApplicationException>(() => Installer(targetDir, "8.0").Install(new Hashtable()));
            Assert.Equal("Unable to find the Visual Studio Registry Key for version: 8.0", error.Message);
        }
    }
}
