/*
 * Tests the actions that write, read and move settings under SOFTWARE registry keys, reading
 * results back through Host.Value, Host.Kind and Host.KeyExists. Each test uses its own TT_VENDOR
 * name, so the keys one test creates cannot affect another. A profile of set_by_cbs means nothing
 * was chosen: the writers return NotExecuted and create no key, and GetExistingVmsProfile falls
 * back to set_by_cbs when no usable value is stored. The rename tests build an old vendor tree,
 * run the move actions in sequence and then inspect both trees.
 */
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Xunit;

namespace InstallCustomActions.Tests
{
    public class RegistryActionsTests
    {
        [Fact]
        public void SetVmsProfileRegistry_WritesTheProfile_AndLeavesItUnsetBySetByCbs()
        {
            // The profile is written as the value vms under SOFTWARE\<TT_VENDOR>.
            Host host = Host.Run(CustomActions.SetVmsProfileRegistry, "TT_VENDOR=VmsVendor", "VMS_PROFILE=Milestone");
            Assert.Equal(ActionResult.Success, host.Result);
            Assert.Equal("Milestone", Host.Value(@"SOFTWARE\VmsVendor", "vms"));

            // With set_by_cbs the result is NotExecuted and the vendor key is not even created.
            host = Host.Run(CustomActions.SetVmsProfileRegistry, "TT_VENDOR=UnsetVendor", "VMS_PROFILE=set_by_cbs");
            Assert.Equal(ActionResult.NotExecuted, host.Result);
            Assert.False(Host.KeyExists(@"SOFTWARE\UnsetVendor"));
        }

        [Fact]
        public void GetExistingVmsProfile_ReadsAStringProfile_ElseSetByCbs()
        {
            // The stored string value is copied into EXISTING_VMS_PROFILE unchanged.
            Host.SetValue(@"SOFTWARE\ExistingVendor", "vms", "Digifort");
            Host host = Host.Run(CustomActions.GetExistingVmsProfile, "TT_VENDOR=ExistingVendor");
            Assert.Equal(ActionResult.Success, host.Result);
            Assert.Equal("Digifort", host["EXISTING_VMS_PROFILE"]);

            // With no vms value at all, the property is set_by_cbs.
            Assert.Equal("set_by_cbs", Host.Run(CustomActions.GetExistingVmsProfile, "TT_VENDOR=NoProfileVendor")["EXISTING_VMS_PROFILE"]);

            // A DWORD vms value is ignored as well, so only a string value counts as a profile.
            Host.SetValue(@"SOFTWARE\DwordVendor", "vms", 3, RegistryValueKind.DWord);
            Assert.Equal("set_by_cbs", Host.Run(CustomActions.GetExistingVmsProfile, "TT_VENDOR=DwordVendor")["EXISTING_VMS_PROFILE"]);
        }

        [Fact]
        public void SetServicesCrashDumps_WritesEachExecutable_AndKeepsAnExistingDumpCount()
        {
            const string dumps = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps";
            // b.exe already has a DumpCount of 9 before the action runs, which tests that an
            // existing count is kept.
            Host.SetValue(dumps + @"\b.exe", "DumpCount", 9, RegistryValueKind.DWord);

            // SERVICE_EXE_NAMES holds bare names: "a" yields the LocalDumps subkey a.exe and the
            // folder <CommonApplicationData>\DumpVendor\CrashDumps\a\, which ends with a
            // backslash.
            Host host = Host.Run(CustomActions.SetServicesCrashDumps, "TT_VENDOR=DumpVendor", "SERVICE_EXE_NAMES=a,b");

            Assert.Equal(ActionResult.Success, host.Result);
            string dumpDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\DumpVendor\CrashDumps\";
            Assert.Equal(dumpDir + @"a\", Host.Value(dumps + @"\a.exe", "DumpFolder"));
            // DumpFolder must be an expandable string, not a plain string.
            Assert.Equal(RegistryValueKind.ExpandString, Host.Kind(dumps + @"\a.exe", "DumpFolder"));
            // a.exe gets a count of 5, while b.exe keeps its 9; both get a DumpType of 2.
            Assert.Equal(5, Host.Value(dumps + @"\a.exe", "DumpCount"));
            Assert.Equal(2, Host.Value(dumps + @"\a.exe", "DumpType"));
            Assert.Equal(dumpDir + @"b\", Host.Value(dumps + @"\b.exe", "DumpFolder"));
            Assert.Equal(9, Host.Value(dumps + @"\b.exe", "DumpCount"));
            Assert.Equal(2, Host.Value(dumps + @"\b.exe", "DumpType"));
        }

        [Fact]
        public void SettingsActions_WriteTheirStringValues_UnderTheModuleKey()
        {
            // Together these three properties form the settings path that SetHAPlugins and
            // SetServiceStopTimeout write to.
            string[] properties = { "TT_VENDOR=ModuleVendor", "TT_PRODUCT_NAME_LOW=product", "TT_MODULE_NAME=module" };
            const string settings = @"SOFTWARE\ModuleVendor\product\module\settings";

            Assert.Equal(ActionResult.Success, Host.Run(CustomActions.SetHAPlugins, properties).Result);
            // Every plugin name, including the last, ends with a semicolon, and the list is stored
            // as a plain string.
            Assert.Equal("dns_cfg.dll;ha_ms_sql.dll;ha_ms_xp_ms.dll;ha_ms_xp_rs.dll;", Host.Value(settings, "plugins"));
            Assert.Equal(RegistryValueKind.String, Host.Kind(settings, "plugins"));

            Assert.Equal(ActionResult.Success, Host.Run(CustomActions.SetServiceStopTimeout, properties).Result);
            // The timeout is the string "5", not a DWORD.
            Assert.Equal("5", Host.Value(settings, "stop_timeout"));
            Assert.Equal(RegistryValueKind.String, Host.Kind(settings, "stop_timeout"));

            // SetTelemetryRegistrySettings ignores product and module and writes under the fixed
            // telemetry\telemetrycollector path below the vendor key.
            Assert.Equal(ActionResult.Success, Host.Run(CustomActions.SetTelemetryRegistrySettings, properties).Result);
            Assert.Equal("1", Host.Value(@"SOFTWARE\ModuleVendor\telemetry\telemetrycollector\settings", "allow_remote"));
            Assert.Equal(RegistryValueKind.String, Host.Kind(@"SOFTWARE\ModuleVendor\telemetry\telemetrycollector\settings", "allow_remote"));
        }

        [Fact]
        public void SetProvidersRegistry_SkipsTheRemainingActions_AndWritesNothing()
        {
            // The result is SkipRemainingActions, and even with PROVIDERS set no vendor key is
            // written.
            Host host = Host.Run(CustomActions.SetProvidersRegistry, "TT_VENDOR=ProvidersVendor", "PROVIDERS=p1");
            Assert.Equal(ActionResult.SkipRemainingActions, host.Result);
            Assert.False(Host.KeyExists(@"SOFTWARE\ProvidersVendor"));
        }

        /// <summary>
        /// Each profile maps to one tiersvc plugin DLL; Digifort gets tiersvc_default.dll.
        /// </summary>
        [Theory]
        [InlineData("FLIR", "tiersvc_flir_stills.dll")]
        [InlineData("Valerus", "tiersvc_valerus_stills.dll")]
        [InlineData("AvigilonControlCenter", "tiersvc_avigilon.dll")]
        [InlineData("Siemens", "tiersvc_msxp_stills.dll")]
        [InlineData("Digifort", "tiersvc_default.dll")]
        public void SetBridgePlugin_WritesTheProfilesPlugin(string profile, string plugin)
        {
            Host host = Host.Run(CustomActions.SetBridgePlugin, "TT_VENDOR=PluginVendor", "TT_PRODUCT_NAME_LOW=bridge", "VMS_PROFILE=" + profile);
            Assert.Equal(ActionResult.Success, host.Result);
            // The plugin lands under SOFTWARE\<TT_VENDOR>\<TT_PRODUCT_NAME_LOW>\tiersvc\settings.
            Assert.Equal(plugin, Host.Value(@"SOFTWARE\PluginVendor\bridge\tiersvc\settings", "plugins"));
        }

        [Fact]
        public void SetBridgePlugin_WithoutAProfile_IsNotExecuted()
        {
            Host host = Host.Run(CustomActions.SetBridgePlugin, "TT_VENDOR=NoPluginVendor", "TT_PRODUCT_NAME_LOW=bridge", "VMS_PROFILE=set_by_cbs");
            Assert.Equal(ActionResult.NotExecuted, host.Result);
            Assert.False(Host.KeyExists(@"SOFTWARE\NoPluginVendor"));
        }

        [Fact]
        public void RenameRegistries_MoveTheHaSubkeys_AndRemoveTheEmptiedOldKey()
        {
            // The old tree under TT_VENDOR_BRIDGE has three subkeys holding a DWORD, a string and
            // a multi-string value, so the move must keep every value kind.
            Host.SetValue(@"SOFTWARE\OldHaVendor\ha\hasvc\settings", "port", 8080, RegistryValueKind.DWord);
            Host.SetValue(@"SOFTWARE\OldHaVendor\ha\ha_rs_aa", "mode", "active");
            Host.SetValue(@"SOFTWARE\OldHaVendor\ha\msxpsvc", "list", new[] { "a", "b" }, RegistryValueKind.MultiString);
            string[] properties = { "TT_VENDOR=NewHaVendor", "TT_VENDOR_BRIDGE=OldHaVendor" };

            // RenameMSXPRegistry moves msxpsvc, but the old ha key still exists afterwards because
            // hasvc and ha_rs_aa remain under it.
            Assert.Equal(ActionResult.Success, Host.Run(CustomActions.RenameMSXPRegistry, properties).Result);
            Assert.Equal(new[] { "a", "b" }, Host.Value(@"SOFTWARE\NewHaVendor\ha\msxpsvc", "list"));
            Assert.Equal(RegistryValueKind.MultiString, Host.Kind(@"SOFTWARE\NewHaVendor\ha\msxpsvc", "list"));
            Assert.True(Host.KeyExists(@"SOFTWARE\OldHaVendor\ha"));

            // RenameHARegistries moves the remaining subkeys, then deletes the old ha key while
            // keeping the vendor key above it.
            Assert.Equal(ActionResult.Success, Host.Run(CustomActions.RenameHARegistries, properties).Result);
            Assert.Equal(8080, Host.Value(@"SOFTWARE\NewHaVendor\ha\hasvc\settings", "port"));
            Assert.Equal(RegistryValueKind.DWord, Host.Kind(@"SOFTWARE\NewHaVendor\ha\hasvc\settings", "port"));
            Assert.Equal("active", Host.Value(@"SOFTWARE\NewHaVendor\ha\ha_rs_aa", "mode"));
            Assert.False(Host.KeyExists(@"SOFTWARE\OldHaVendor\ha"));
            Assert.True(Host.KeyExists(@"SOFTWARE\OldHaVendor"));
        }

        [Fact]
        public void RenameHARegistries_LeavesAnExistingDestination_AndMergesNothing()
        {
            // The destination hasvc key already exists before the action runs.
            Host.SetValue(@"SOFTWARE\OldMergeVendor\ha\hasvc", "port", "1");
            Host.SetValue(@"SOFTWARE\NewMergeVendor\ha\hasvc", "user", "kept");

            Host host = Host.Run(CustomActions.RenameHARegistries, "TT_VENDOR=NewMergeVendor", "TT_VENDOR_BRIDGE=OldMergeVendor");

            // The action still returns Success but moves nothing: the old port stays where it was,
            // the destination gets no port, and the existing user value is kept.
            Assert.Equal(ActionResult.Success, host.Result);
            Assert.Equal("1", Host.Value(@"SOFTWARE\OldMergeVendor\ha\hasvc", "port"));
            Assert.Null(Host.Value(@"SOFTWARE\NewMergeVendor\ha\hasvc", "port"));
            Assert.Equal("kept", Host.Value(@"SOFTWARE\NewMergeVendor\ha\hasvc", "user"));
        }
    }
}
