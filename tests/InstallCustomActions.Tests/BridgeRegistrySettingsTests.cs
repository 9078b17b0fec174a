/*
 * Tests for CustomActions.SetBridgeRegistrySettings that run it through Host with TT_VENDOR and
 * other properties, then read back what it leaves under
 * SOFTWARE\<vendor>\tiger-bridge\tiersvc\settings in HKLM's 64-bit view. Each test uses vendor
 * names of its own, so values written by other tests cannot reach its asserts. Run fails the test
 * at once unless the action returns Success.
 */
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Xunit;

namespace InstallCustomActions.Tests
{
    public class BridgeRegistrySettingsTests
    {
        internal static string Settings(string vendor) => $@"SOFTWARE\{vendor}\tiger-bridge\tiersvc\settings";

        /// <summary>
        /// TT_VENDOR is appended after the caller's properties, and Host sets properties in order,
        /// so the vendor argument overrides any TT_VENDOR passed in properties.
        /// </summary>
        internal static Host Run(string vendor, params string[] properties)
        {
            Host host = Host.Run(CustomActions.SetBridgeRegistrySettings, properties.Concat(new[] { "TT_VENDOR=" + vendor }).ToArray());
            Assert.Equal(ActionResult.Success, host.Result);
            return host;
        }

        [Fact]
        public void AProfilesTable_IsForcedOnlyWhenTheProfileChanges()
        {
            string settings = Settings("ProfileVendor");

            Run("ProfileVendor", "VMS_PROFILE=Digifort");
            Assert.Equal("Digifort", Host.Value(settings, "vms_type"));
            Assert.Equal(":dar:", Host.Value(settings, "reclaim_space_filter"));
            Assert.Equal("!:dar:", Host.Value(settings, "auto_restore_filter"));
            Assert.Equal("67108864", Host.Value(settings, "replicate_part_size"));
            // The part size must be stored as a string value, not a DWORD.
            Assert.Equal(RegistryValueKind.String, Host.Kind(settings, "replicate_part_size"));

            // A hand edit of archive_filter must survive a rerun with the same profile, and the
            // later switch to another profile must overwrite it with that profile's value.
            Host.SetValue(settings, "archive_filter", ":custom:");
            Run("ProfileVendor", "VMS_PROFILE=Digifort");
            Assert.Equal(":custom:", Host.Value(settings, "archive_filter"));

            Run("ProfileVendor", "VMS_PROFILE=OpenEye");
            Assert.Equal("OpenEye", Host.Value(settings, "vms_type"));
            Assert.Equal(":omc:", Host.Value(settings, "archive_filter"));
        }

        [Fact]
        public void TheUserAgent_NamesTheProfileAndVersion()
        {
            string[] version = { "TT_PRODUCT_VERSION_MAJOR=3", "TT_PRODUCT_VERSION_MINOR=1" };

            // The user agent is built as <USER_AGENT_STRING>-<profile>/<major>.<minor>, so ABC, a
            // named profile, 3 and 1 give ABC-<profile>/3.1; the Default profile drops the dash
            // part, giving ABC/3.1.
            Run("AgentVendor1", version.Concat(new[] { "USER_AGENT_STRING=ABC", "VMS_PROFILE=Milestone" }).ToArray());
            Assert.Equal("ABC-Milestone/3.1", Host.Value(Settings("AgentVendor1"), "user_agent"));

            Run("AgentVendor2", version.Concat(new[] { "USER_AGENT_STRING=ABC", "VMS_PROFILE=Default" }).ToArray());
            Assert.Equal("ABC/3.1", Host.Value(Settings("AgentVendor2"), "user_agent"));

            // With no VMS_PROFILE, the profile comes from the vms value under
            // SOFTWARE\<Manufacturer>, here the key AgentMaker.
            Host.SetValue(@"SOFTWARE\AgentMaker", "vms", "Verint");
            Run("AgentVendor3", version.Concat(new[] { "USER_AGENT_STRING=ABC", "Manufacturer=AgentMaker" }).ToArray());
            Assert.Equal("ABC-Verint/3.1", Host.Value(Settings("AgentVendor3"), "user_agent"));

            // After one run with the literal set_by_cbs and one run with no USER_AGENT_STRING,
            // user_agent must not exist, so neither run may write it.
            Run("AgentVendor4", version.Concat(new[] { "USER_AGENT_STRING=set_by_cbs", "VMS_PROFILE=Default" }).ToArray());
            Run("AgentVendor4", version.Concat(new[] { "VMS_PROFILE=Default" }).ToArray());
            Assert.Null(Host.Value(Settings("AgentVendor4"), "user_agent"));
        }

        [Fact]
        public void WorkThreadsCount_ReplacesOnlyTheOldDefaultOfFour()
        {
            // Only an existing 4 is raised to 16; the second vendor's 8 must come through the run
            // unchanged.
            Host.SetValue(Settings("ThreadsVendor1"), "work_threads_count", "4");
            Run("ThreadsVendor1", "VMS_PROFILE=Default");
            Assert.Equal("16", Host.Value(Settings("ThreadsVendor1"), "work_threads_count"));

            Host.SetValue(Settings("ThreadsVendor2"), "work_threads_count", "8");
            Run("ThreadsVendor2", "VMS_PROFILE=Default");
            Assert.Equal("8", Host.Value(Settings("ThreadsVendor2"), "work_threads_count"));
        }

        [Fact]
        public void OfflinePlayerMode_ForcesTheOfflineValues()
        {
            // Non-zero values are seeded first, so the asserts show that offline mode overwrites
            // existing settings rather than only filling in missing ones.
            Host.SetValue(Settings("OfflineVendor"), "replication_modified_time_threshold", "7");
            Host.SetValue(Settings("OfflineVendor"), "archive", "1");

            Run("OfflineVendor", "VMS_PROFILE=Default", "OFFLINE_PLAYER_MODE=True");

            string settings = Settings("OfflineVendor");
            Assert.Equal("0", Host.Value(settings, "replication_modified_time_threshold"));
            Assert.Equal("0", Host.Value(settings, "archive"));
            Assert.Equal("88", Host.Value(settings, "paused_mode"));
            Assert.Equal("*", Host.Value(settings, "rename_nt_ignored_path"));
        }

        [Fact]
        public void DisabledFailDeleteThreshold_IsWrittenAsZero()
        {
            Run("DisabledVendor", "VMS_PROFILE=Milestone", "DISABLE_FAIL_DELETE_THRESHOLD=yes");
            Assert.Equal("0", Host.Value(Settings("DisabledVendor"), "fail_delete_threshold"));
        }

        [Fact]
        public void AvigilonControlCenter_SetsTheAutoSparsePattern()
        {
            Run("AvigilonVendor", "VMS_PROFILE=AvigilonControlCenter");
            // AutoSparsePattern is written in the tierflt service key, not in the settings key. It
            // reads back as a one-item string array, that is, a multi-string value.
            Assert.Equal(new[] { @"*\AvigilonData\FilePool\*" }, Host.Value(Host.Services + @"\tierflt", "AutoSparsePattern"));
            Assert.Equal("7200", Host.Value(Settings("AvigilonVendor"), "replication_modified_time_threshold"));
        }

        [Fact]
        public void AnUnknownProfile_GetsOnlyTheAlwaysSetValues()
        {
            // A profile name the action does not know still gets the three always-written values,
            // and the count of three proves that nothing else lands in the key.
            Run("UnknownVendor", "VMS_PROFILE=Nobody");

            string settings = Settings("UnknownVendor");
            Assert.Equal("0", Host.Value(settings, "source_icon_mode"));
            Assert.Equal("16", Host.Value(settings, "work_threads_count"));
            Assert.Equal("0", Host.Value(settings, "replication_modified_time_threshold"));
            using (RegistryKey key = Host.Hklm.OpenSubKey(settings))
                Assert.Equal(3, key.GetValueNames().Length);
        }
    }
}
