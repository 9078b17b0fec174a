/*
 * Tests for the MoveHALogs and MoveMIPPluginSettings custom actions, which move files between the
 * CommonApplicationData folders named by TT_VENDOR_BRIDGE and TT_VENDOR. Host.AppData returns each
 * folder path after deleting any leftover folder there. The finally blocks call it again only for
 * that deletion, so each test starts and ends without those folders.
 */
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace InstallCustomActions.Tests
{
    public class FileActionsTests
    {
        [Fact]
        public void MoveHALogs_MovesTheLogs_KeepsAnExistingOne_AndRemovesAnEmptiedFolder()
        {
            string oldDir = Host.AppData("HaLogsBridgeVendor"), newDir = Host.AppData("HaLogsVendor");
            Directory.CreateDirectory(oldDir);
            Directory.CreateDirectory(newDir);
            File.WriteAllText(Path.Combine(oldDir, "ha0.log"), "zero");
            // ha2.log exists on both sides, so the first run shows that a file already in the new
            // folder is kept, not overwritten.
            File.WriteAllText(Path.Combine(oldDir, "ha2.log"), "old two");
            File.WriteAllText(Path.Combine(newDir, "ha2.log"), "new two");
            string[] properties = { "TT_VENDOR=HaLogsVendor", "TT_VENDOR_BRIDGE=HaLogsBridgeVendor" };

            try
            {
                Assert.Equal(ActionResult.Success, Host.Run(CustomActions.MoveHALogs, properties).Result);
                Assert.Equal("zero", File.ReadAllText(Path.Combine(newDir, "ha0.log")));
                Assert.Equal("new two", File.ReadAllText(Path.Combine(newDir, "ha2.log")));
                // Only the uncopied ha2.log stays behind, so the old folder is not empty and must
                // still exist.
                Assert.Equal(new[] { Path.Combine(oldDir, "ha2.log") }, Directory.GetFiles(oldDir));

                // Deleting the newer copy lets the second run move the old ha2.log, which empties
                // the old folder, and the action must then remove it.
                File.Delete(Path.Combine(newDir, "ha2.log"));
                Assert.Equal(ActionResult.Success, Host.Run(CustomActions.MoveHALogs, properties).Result);
                Assert.Equal("old two", File.ReadAllText(Path.Combine(newDir, "ha2.log")));
                Assert.False(Directory.Exists(oldDir));
            }
            finally
            {
                Host.AppData("HaLogsBridgeVendor");
                Host.AppData("HaLogsVendor");
            }
        }

        /// <summary>
        /// Either folder name is accepted as the source, and in both cases the file must end up in
        /// the vendor's mip-plugin-settings folder.
        /// </summary>
        [Theory]
        [InlineData("mip-plugin-settings")]
        [InlineData("bridge-mip-plugins")]
        public void MoveMIPPluginSettings_MovesTheFile_AndRemovesTheEmptiedBridgeFolder(string oldFolder)
        {
            string bridgeDir = Host.AppData("MipBridgeVendor"), vendorDir = Host.AppData("MipVendor");
            Directory.CreateDirectory(Path.Combine(bridgeDir, oldFolder));
            File.WriteAllText(Path.Combine(bridgeDir, oldFolder, "plugin.xml"), "settings");

            try
            {
                Host host = Host.Run(CustomActions.MoveMIPPluginSettings, "TT_VENDOR=MipVendor", "TT_VENDOR_BRIDGE=MipBridgeVendor", "SETTINGS_FILE_NAME=plugin.xml");

                Assert.Equal(ActionResult.Success, host.Result);
                Assert.Equal("settings", File.ReadAllText(Path.Combine(vendorDir, "mip-plugin-settings", "plugin.xml")));
                // The bridge vendor folder itself, not only the subfolder, must be gone once the
                // move leaves it empty.
                Assert.False(Directory.Exists(bridgeDir));
            }
            finally
            {
                Host.AppData("MipBridgeVendor");
                Host.AppData("MipVendor");
            }
        }

        [Fact]
        public void MoveMIPPluginSettings_WithNothingToMove_IsNotExecuted_AndReplacesNothing()
        {
            string bridgeDir = Host.AppData("MipKeepBridgeVendor"), vendorDir = Host.AppData("MipKeepVendor");
            string[] properties = { "TT_VENDOR=MipKeepVendor", "TT_VENDOR_BRIDGE=MipKeepBridgeVendor", "SETTINGS_FILE_NAME=plugin.xml" };

            try
            {
                // With no source file at all, the action reports NotExecuted.
                Assert.Equal(ActionResult.NotExecuted, Host.Run(CustomActions.MoveMIPPluginSettings, properties).Result);

                Directory.CreateDirectory(Path.Combine(bridgeDir, "mip-plugin-settings"));
                Directory.CreateDirectory(Path.Combine(vendorDir, "mip-plugin-settings"));
                File.WriteAllText(Path.Combine(bridgeDir, "mip-plugin-settings", "plugin.xml"), "old");
                File.WriteAllText(Path.Combine(vendorDir, "mip-plugin-settings", "plugin.xml"), "new");

                // When the target file already exists, the action again reports NotExecuted, and
                // both files keep their text, so the vendor's file is not replaced.
                Assert.Equal(ActionResult.NotExecuted, Host.Run(CustomActions.MoveMIPPluginSettings, properties).Result);
                Assert.Equal("new", File.ReadAllText(Path.Combine(vendorDir, "mip-plugin-settings", "plugin.xml")));
                Assert.Equal("old", File.ReadAllText(Path.Combine(bridgeDir, "mip-plugin-settings", "plugin.xml")));
            }
            finally
            {
                Host.AppData("MipKeepBridgeVendor");
                Host.AppData("MipKeepVendor");
            }
        }
    }
}
