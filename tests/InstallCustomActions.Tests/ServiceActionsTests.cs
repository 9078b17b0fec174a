/*
 * Tests actions that read or change Windows service configuration stored under Host.Services, and
 * actions that detect installed applications from which services exist. The constructor calls
 * Host.RemoveServices so each test starts with no services. Most tests first run an action with
 * nothing installed, then add services with Host.InstallService and run it again. The last test
 * also drives the bridge settings through BridgeRegistrySettingsTests, using a recorder
 * configuration file in the MOBOTIX application-data folder.
 */
using System.IO;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Xunit;

namespace InstallCustomActions.Tests
{
    public class ServiceActionsTests
    {
        public ServiceActionsTests()
        {
            Host.RemoveServices();
        }

        [Fact]
        public void SetRecordingServerAutomaticStartType_StartsTheServiceAutomatically_AndRestartsItOnFailure()
        {
            // With no recording server service present, the result is NotExecuted.
            Assert.Equal(ActionResult.NotExecuted, Host.Run(CustomActions.SetRecordingServerAutomaticStartType).Result);

            Host.InstallService("Milestone XProtect Recording Server");
            Host.InstallService("hasvc");

            Assert.Equal(ActionResult.Success, Host.Run(CustomActions.SetRecordingServerAutomaticStartType).Result);
            string service = Host.Services + @"\Milestone XProtect Recording Server";
            // A DWORD Start value of 2 is the Windows automatic start type.
            Assert.Equal(2, Host.Value(service, "Start"));
            Assert.Equal(RegistryValueKind.DWord, Host.Kind(service, "Start"));
            // SERVICE_FAILURE_ACTIONS: reset period 0, no reboot message or command, three actions.
            uint[] failureActions = { 0, 0, 0, 3, 0, 1, 60000, 1, 60000, 0, 60000 };
            // GetBytes picks the uint overload, so each of the 11 fields becomes 4 bytes in
            // machine order, 44 bytes in all. The three actions are restart after 60000 ms twice,
            // then no action after 60000 ms.
            Assert.Equal(failureActions.SelectMany(System.BitConverter.GetBytes).ToArray(), Host.Value(service, "FailureActions"));
        }

        [Fact]
        public void FindEventServerServiceName_StoresTheInstalledEventServer()
        {
            // With no event server service present, the result is NotExecuted.
            Assert.Equal(ActionResult.NotExecuted, Host.Run(CustomActions.FindEventServerServiceName).Result);

            Host.InstallService("SiemensEventServerService");
            Host host = Host.Run(CustomActions.FindEventServerServiceName);

            Assert.Equal(ActionResult.Success, host.Result);
            // The property receives the installed service's own name.
            Assert.Equal("SiemensEventServerService", host["EVENT_SERVER_SERVICE_NAME"]);
        }

        [Fact]
        public void HasvcActions_ReadTheServicesLogonUser_AndWhetherTheFrameworkIsInstalled()
        {
            // With no hasvc service, CheckHasvcUser returns NotExecuted and the incoming property
            // value "before" is kept.
            Host host = Host.Run(CustomActions.CheckHasvcUser, "HASVC_SERVICE_LOGON_USER=before");
            Assert.Equal(ActionResult.NotExecuted, host.Result);
            Assert.Equal("before", host["HASVC_SERVICE_LOGON_USER"]);
            host = Host.Run(CustomActions.CheckHAFramerowkIsInstalled);
            Assert.Equal(ActionResult.Success, host.Result);
            // CheckHAFramerowkIsInstalled succeeds even with no hasvc, leaving
            // HA_FRAMEWORK_INSTALLED empty.
            Assert.Equal("", host["HA_FRAMEWORK_INSTALLED"]);

            Host.InstallService("hasvc");
            // ObjectName is the service's logon account in the service registry key;
            // CheckHasvcUser copies it into HASVC_SERVICE_LOGON_USER.
            Host.SetValue(Host.Services + @"\hasvc", "ObjectName", @".\svcuser");

            host = Host.Run(CustomActions.CheckHasvcUser, "HASVC_SERVICE_LOGON_USER=before");
            Assert.Equal(ActionResult.Success, host.Result);
            Assert.Equal(@".\svcuser", host["HASVC_SERVICE_LOGON_USER"]);
            Assert.Equal("yes", Host.Run(CustomActions.CheckHAFramerowkIsInstalled)["HA_FRAMEWORK_INSTALLED"]);
        }

        [Fact]
        public void DetectedApplications_SetTheirProperties_AndBecomeTheTelemetryItems()
        {
            // Before detection has set any property there is nothing to configure, so the result
            // is NotExecuted.
            Assert.Equal(ActionResult.NotExecuted, Host.Run(CustomActions.ConfigureTelemetryItems, "TT_VENDOR=TelemetryVendor").Result);

            Host.InstallService("IdentivEventServerService");
            // Services from two vendors must count as the same application family: an Identiv
            // event server and a MOBOTIX HUB management server.
            Host.InstallService("MOBOTIX HUB Management Server");

            Host host = Host.Run(CustomActions.DetectMilestoneApplications);
            Assert.Equal(ActionResult.Success, host.Result);
            Assert.Equal("yes", host["MANAGEMENT_SERVER_INSTALLED"]);
            Assert.Equal("", host["RECORDING_SERVER_INSTALLED"]);
            Assert.Equal("yes", host["EVENT_SERVER_INSTALLED"]);

            Assert.Equal(ActionResult.Success, Host.Run(CustomActions.ConfigureTelemetryItems, "TT_VENDOR=TelemetryVendor").Result);
            // The management server is listed before the event server, although it was installed
            // second, and each item ends with a semicolon.
            Assert.Equal("MOBOTIX HUB Management Server;IdentivEventServerService;", Host.Value(@"SOFTWARE\TelemetryVendor\telemetry\telemetrycollector\settings", "items"));
        }

        [Fact]
        public void SetBridgeRegistrySettings_MilestoneFamily_DerivesFailDeleteThreshold_UnlessHasvcIsInstalled()
        {
            // This is the recorder configuration file read for the Mobotix profile.
            string config = Path.Combine(Host.AppData("MOBOTIX"), "HUB Recording Server", "RecorderConfig.xml");
            const string xml = "<recorderconfig><database><database_server><disk_usage_monitor>{0}</disk_usage_monitor></database_server></database></recorderconfig>";
            // force_delete_limit_in_mb maps 0 to a threshold of 1, 1024 to 2 and 2500 to 4. A
            // missing file, a missing element, a non-number or a negative number each give 2.
            var cases = new[]
            {
                new { Content = string.Format(xml, "<force_delete_limit_in_mb>0</force_delete_limit_in_mb>"), Threshold = "1" },
                new { Content = string.Format(xml, "<force_delete_limit_in_mb>1024</force_delete_limit_in_mb>"), Threshold = "2" },
                new { Content = string.Format(xml, "<force_delete_limit_in_mb>2500</force_delete_limit_in_mb>"), Threshold = "4" },
                new { Content = (string)null, Threshold = "2" },
                new { Content = string.Format(xml, ""), Threshold = "2" },
                new { Content = string.Format(xml, "<force_delete_limit_in_mb>many</force_delete_limit_in_mb>"), Threshold = "2" },
                new { Content = string.Format(xml, "<force_delete_limit_in_mb>-5</force_delete_limit_in_mb>"), Threshold = "2" },
            };

            try
            {
                foreach (var c in cases)
                {
                    Host.AppData("MOBOTIX");
                    // A null Content means no file is written for that case.
                    if (c.Content != null)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(config));
                        File.WriteAllText(config, c.Content);
                    }
                    // Every case reuses MobotixVendor, so each assertion reads the value written
                    // by this run.
                    BridgeRegistrySettingsTests.Run("MobotixVendor", "VMS_PROFILE=Mobotix");
                    Assert.Equal(c.Threshold, Host.Value(BridgeRegistrySettingsTests.Settings("MobotixVendor"), "fail_delete_threshold"));
                }

                // Once hasvc is installed, fail_delete_threshold is no longer written, but the
                // tierflt, notifyflt2 and fstrack settings still are.
                Host.InstallService("hasvc");
                BridgeRegistrySettingsTests.Run("HasvcVendor", "VMS_PROFILE=Mobotix");
                Assert.Null(Host.Value(BridgeRegistrySettingsTests.Settings("HasvcVendor"), "fail_delete_threshold"));
                Assert.Equal(new[] { "VideoOS.Recorder.Service.exe" }, Host.Value(Host.Services + @"\tierflt", "WeirdProcessList"));
                Assert.Equal(1, Host.Value(Host.Services + @"\notifyflt2", "RenameMustSucceed"));
                string fsTrackSettings = @"SOFTWARE\HasvcVendor\tiger-bridge\tiersvc\fstrack_settings";
                Assert.Equal("30", Host.Value(fsTrackSettings, "max_query_execution_time_in_seconds"));
                Assert.Equal("AEL", Host.Value(fsTrackSettings, "notifications_mask"));
                // use_notifyflt is checked under the vendor from the loop runs, where hasvc was
                // not yet installed.
                Assert.Equal("1", Host.Value(@"SOFTWARE\MobotixVendor\tiger-bridge\tiersvc\fstrack_settings", "use_notifyflt"));
            }
            finally
            {
                // Host.AppData is called again for MOBOTIX even if an assertion fails, matching
                // the call made before each case.
                Host.AppData("MOBOTIX");
            }
        }
    }
}
