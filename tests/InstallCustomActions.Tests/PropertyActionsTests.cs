/*
 * Tests the actions that turn installer properties into dialog state. ParseInstallComponentsParams
 * reads BUNDLE_TYPE, a comma-separated COMPONENTS list and VMS_PROFILE, and sets the matching
 * check-box properties to CheckBox. PopulateVMSProfiles fills AI_LISTBOX_DATA with the profile
 * list for the bundle type. Any property an action did not set reads back as the empty string, and
 * the tests use that to check boxes that must stay clear.
 */
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace InstallCustomActions.Tests
{
    public class PropertyActionsTests
    {
        [Fact]
        public void ParseInstallComponentsParams_AllBridgeComponentsOfMilestone_CheckSixBoxes()
        {
            // Id 0 with the Milestone profile checks exactly the six listed bridge boxes, while
            // the Surveillance bridge engine box stays clear.
            Host host = Host.Run(CustomActions.ParseInstallComponentsParams, "BUNDLE_TYPE=bridge", "COMPONENTS=0", "VMS_PROFILE=Milestone");

            Assert.Equal(ActionResult.Success, host.Result);
            foreach (string property in new[] { "CHECK_XPROTECT_MANAGEMENT_CLIENT_INSTALLED", "CHECK_XPROTECT_BRIDGE_ENGINE_INSTALLED", "CHECK_XPROTECT_SMART_CLIENT_INSTALLED", "CHECK_XPROTECT_EVENT_SERVER_INSTALLED", "CHECK_SHELL_EXTENSION_INSTALLED", "CHECK_SERVICE_MANAGER_INSTALLED" })
                Assert.Equal("CheckBox", host[property]);
            Assert.Equal("", host["CHECK_SURVEILLANCE_BRIDGE_ENGINE_INSTALLED"]);
        }

        [Fact]
        public void ParseInstallComponentsParams_UnknownBundleOrNoList_IsNotExecuted()
        {
            // An unknown bundle type gives NotExecuted even with a valid id list.
            Host host = Host.Run(CustomActions.ParseInstallComponentsParams, "BUNDLE_TYPE=other", "COMPONENTS=1");
            Assert.Equal(ActionResult.NotExecuted, host.Result);

            // COMPONENTS=set_by_cbs counts as no list: the result is NotExecuted and no box is
            // checked.
            host = Host.Run(CustomActions.ParseInstallComponentsParams, "BUNDLE_TYPE=bridge", "COMPONENTS=set_by_cbs");
            Assert.Equal(ActionResult.NotExecuted, host.Result);
            Assert.Equal("", host["CHECK_XPROTECT_BRIDGE_ENGINE_INSTALLED"]);
        }

        [Fact]
        public void ParseInstallComponentsParams_MapsHaDashboardAndDefaultIds()
        {
            // For the ha bundle, ids 2 and 6 check the HA recording server module and the service
            // manager and set DISABLE_FAIL_DELETE_THRESHOLD to yes. The empty entry between the
            // commas causes no failure, and CHECK_HA_INSTALLED stays empty.
            Host host = Host.Run(CustomActions.ParseInstallComponentsParams, "BUNDLE_TYPE=ha", "COMPONENTS=2,,6");
            Assert.Equal("CheckBox", host["CHECK_HA_RECORDING_SERVER_MODULE_INSTALLED"]);
            Assert.Equal("yes", host["DISABLE_FAIL_DELETE_THRESHOLD"]);
            Assert.Equal("CheckBox", host["CHECK_SERVICE_MANAGER_INSTALLED"]);
            Assert.Equal("", host["CHECK_HA_INSTALLED"]);

            // The dashboard bundle sets CHECKBOX_ properties instead of CHECK_..._INSTALLED ones;
            // with Digifort, id 0 leaves the XProtect management client unchecked.
            host = Host.Run(CustomActions.ParseInstallComponentsParams, "BUNDLE_TYPE=dashboard", "COMPONENTS=0", "VMS_PROFILE=Digifort");
            Assert.Equal("CheckBox", host["CHECKBOX_TELEMETRY_COLLECTOR"]);
            Assert.Equal("CheckBox", host["CHECKBOX_DASHBOARD_STANDALONE_UI"]);
            Assert.Equal("CheckBox", host["CHECKBOX_SERVICE_MANAGER"]);
            Assert.Equal("", host["CHECKBOX_XPROTECT_MANAGEMENT_CLIENT"]);

            // The space in " 102" must be tolerated; ids 101, 104 and 102 check the Surveillance
            // bridge engine and the service manager but not Surveillance configuration.
            host = Host.Run(CustomActions.ParseInstallComponentsParams, "BUNDLE_TYPE=bridge", "COMPONENTS=101,104, 102");
            Assert.Equal("CheckBox", host["CHECK_SURVEILLANCE_BRIDGE_ENGINE_INSTALLED"]);
            Assert.Equal("CheckBox", host["CHECK_SERVICE_MANAGER_INSTALLED"]);
            Assert.Equal("", host["CHECK_SURVEILLANCE_CONFIGURATION_INSTALLED"]);
        }

        [Fact]
        public void PopulateVMSProfiles_FillsTheListBoxData_AndRunsTheListBoxAction()
        {
            // The data begins with the property name VMS_PROFILE and 1#1, followed by |-separated
            // value#text pairs; for bridge the list starts with Default (shown as Other...) and
            // then Alnet.
            Host host = Host.Run(CustomActions.PopulateVMSProfiles, "BUNDLE_TYPE=bridge");
            Assert.Equal(ActionResult.Success, host.Result);
            Assert.StartsWith("VMS_PROFILE#1#1|Default#Other...|Alnet#", host["AI_LISTBOX_DATA"]);
            Assert.Contains("Action: populate_vms_profiles_list_box", host.Log);

            host = Host.Run(CustomActions.PopulateVMSProfiles, "BUNDLE_TYPE=ha");
            // The ha list is compared in full: four profiles in this fixed order.
            Assert.Equal("VMS_PROFILE#1#1|Milestone#Milestone - XProtect|Identiv#Identiv - Velocity Vision|Mobotix#Mobotix - MOBOTIX HUB|Siemens#Siemens - Siveillance", host["AI_LISTBOX_DATA"]);

            // For an unknown bundle the data stays empty and nothing is logged with "Action:", so
            // the list-box action is not run.
            host = Host.Run(CustomActions.PopulateVMSProfiles, "BUNDLE_TYPE=other");
            Assert.Equal(ActionResult.NotExecuted, host.Result);
            Assert.Equal("", host["AI_LISTBOX_DATA"]);
            Assert.DoesNotContain("Action:", host.Log);
        }
    }
}
