/*
 * Translates the COMPONENTS property, a comma-separated list of numeric component IDs, into
 * installer check-box properties for one of three bundle types named by BUNDLE_TYPE: bridge, ha or
 * dashboard. Any other bundle type, or COMPONENTS still holding the set_by_cbs sentinel, ends the
 * action with NotExecuted and sets nothing. The value 0 is first expanded to the full ID list for
 * the bundle, using the 1-based IDs when VMS_PROFILE is Milestone, Identiv, Mobotix or Siemens and
 * the 101-based IDs otherwise. Each recognised ID then sets one property to CHECKBOX_VALUE;
 * nothing here ever clears a property.
 */
using System;
using Microsoft.Deployment.WindowsInstaller;

namespace InstallCustomActions.ActionsImpl
{
    public static class ParseInstallComponentsParamsAction
    {
        private const string PROP_COMPONENTS = "COMPONENTS";
        /// <summary>
        /// Written verbatim into each property matched in the switches below.
        /// </summary>
        private const string CHECKBOX_VALUE = "CheckBox";

        public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.ParseInstallComponentsParamsAction.Execute() -> ParseInstallComponentsParamsAction install custom action started...");

                string bundleType = session["BUNDLE_TYPE"];

                if (bundleType != "bridge" 
                    && bundleType != "ha" 
                    && bundleType != "dashboard"
                    )
                {
                    session.Log($"InstallCustomActions.ActionsImpl.ParseInstallComponentsParamsAction.Execute() -> Unknown BUNDLE_TYPE: { bundleType } -> EXIT.");
                    // BUNDLE_TYPE is compared case-sensitively, so a value such as Bridge, or an
                    // empty one, also exits here.
                    return ActionResult.NotExecuted;
                }

                string components = session[PROP_COMPONENTS];

                // An empty COMPONENTS passes this check and splits into no IDs, so the action then
                // succeeds without setting any property.
                if (components == "set_by_cbs")
                {
                    session.Log("InstallCustomActions.ActionsImpl.ParseInstallComponentsParamsAction.Execute() -> Components variable not set -> EXIT.");
                    return ActionResult.NotExecuted;
                }

                string selectedVms = session["VMS_PROFILE"];

                session.Log($"InstallCustomActions.ActionsImpl.ParseInstallComponentsParamsAction.Execute() -> Components: { components }, selected VMS: { selectedVms }.");

                // If Components=0, All components are selected (Default option in the Modify Setup dialog)
                if (components == "0")
                {
                    session.Log($"InstallCustomActions.ActionsImpl.ParseInstallComponentsParamsAction.Execute() -> Will install all components, bundle type: { bundleType }, selected VMS: { selectedVms }.");

                    // The ha bundle ignores VMS_PROFILE and always takes 1 to 6, matching its
                    // switch below, which has no 101-based IDs.
                    if (bundleType == "bridge")
                    {
                        if (   selectedVms == "Milestone"
                            || selectedVms == "Identiv"
                            || selectedVms == "Mobotix"
                            || selectedVms == "Siemens"
                           )
                        {
                            components = "1,2,3,4,5,6"; // Milestone, Identiv, Mobotix and Siemens Bridge components
                        }
                        else
                        {
                            // Example: bundle bridge, COMPONENTS 0 and VMS_PROFILE Digifort give
                            // 101,102,103,104, which set the two SURVEILLANCE properties plus the
                            // shell extension and service manager properties.
                            components = "101,102,103,104"; // Default Bridge components
                        }
                    }
                    else if (bundleType == "ha")
                    {
                        components = "1,2,3,4,5,6"; // Milestone, Identiv, Mobotix and Siemens Bridge components
                    }
                    else if (bundleType == "dashboard")
                    {
                        if (   selectedVms == "Milestone"
                            || selectedVms == "Identiv"
                            || selectedVms == "Mobotix"
                            || selectedVms == "Siemens"
                           )
                        {
                            components = "1,2,3"; // Milestone, Identiv, Mobotix and Siemens Dashboard components
                        }
                        else
                        {
                            components = "101,102,103"; // Default Dashboard components
                        }
                    }
                }

                // RemoveEmptyEntries drops blanks from doubled or trailing commas, but spaces
                // stay, so "1, 2" yields "1" and " 2", and " 2" matches no case.
                string[] componentIds = components.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // The bundle type is tested again for each ID; an ID without a case in its
                // bundle's switch, such as 101 for ha, falls to default and is ignored. A repeated
                // ID just sets the same property again.
                foreach (string componentId in componentIds)
                {
                    if (bundleType == "bridge")
                    {
                        switch (componentId)
                        {
                            // Used for Milestone XProtect, Identiv Velocity Vision, Mobotix Mobotix Hub and Siemens Siveillance installer builds
                            case "1": // Management Client
                                session["CHECK_XPROTECT_MANAGEMENT_CLIENT_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "2": // Bridge engine
                                session["CHECK_XPROTECT_BRIDGE_ENGINE_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "3": // Smart Client
                                session["CHECK_XPROTECT_SMART_CLIENT_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "4": // Event Server
                                session["CHECK_XPROTECT_EVENT_SERVER_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "5": // Shell extension
                                // IDs 5 and 103 set the same shell extension property, and 6 and
                                // 104 the same service manager property, so both numbering schemes
                                // drive these two check boxes.
                                session["CHECK_SHELL_EXTENSION_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "6": // Service manager
                                session["CHECK_SERVICE_MANAGER_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            // Used for default Bridge installer build
                            case "101": // Bridge engine
                                session["CHECK_SURVEILLANCE_BRIDGE_ENGINE_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "102": // Configuration UI
                                session["CHECK_SURVEILLANCE_CONFIGURATION_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "103": // Shell extension
                                session["CHECK_SHELL_EXTENSION_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "104": // Service manager
                                session["CHECK_SERVICE_MANAGER_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (bundleType == "ha")
                    {
                        switch (componentId)
                        {
                            // Used for Milestone XProtect, Identiv Velocity Vision, Mobotix Mobotix Hub and Siemens Siveillance installer builds
                            case "1": // HA
                                session["CHECK_HA_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "2": // HA Recording Server module
                                session["CHECK_HA_RECORDING_SERVER_MODULE_INSTALLED"] = CHECKBOX_VALUE;
                                
                                // Disable 'Edit Fail Delete Threshold' & 'Enable/Disable' check boxes in the 'Modify Setup' menu
                                session["DISABLE_FAIL_DELETE_THRESHOLD"] = "yes"; 
                                break;
                            case "3": // Management Client HA plugins
                                session["CHECK_XPROTECT_MANAGEMENT_CLIENT_HA_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "4": // Smart Client HA plugins
                                session["CHECK_XPROTECT_SMART_CLIENT_HA_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "5": // Event Server HA plugins
                                session["CHECK_XPROTECT_EVENT_SERVER_HA_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            case "6": // Management Client/Smart Client - HA shell extension, service manager
                                // For ha, ID 6 sets the same CHECK_SERVICE_MANAGER_INSTALLED
                                // property that the bridge bundle's 6 and 104 set.
                                session["CHECK_SERVICE_MANAGER_INSTALLED"] = CHECKBOX_VALUE;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (bundleType == "dashboard")
                    {
                        switch (componentId)
                        {
                            // Used for Milestone XProtect, Identiv Velocity Vision, Mobotix Mobotix Hub and Siemens Siveillance installer builds
                            case "1": // Management Client
                                // The dashboard bundle writes CHECKBOX_-prefixed properties rather
                                // than the CHECK_..._INSTALLED names used by the other two
                                // bundles.
                                session["CHECKBOX_XPROTECT_MANAGEMENT_CLIENT"] = CHECKBOX_VALUE;
                                break;
                            case "2": // Telemetry Collector
                                session["CHECKBOX_TELEMETRY_COLLECTOR"] = CHECKBOX_VALUE;
                                break;
                            case "3": // Service Manager
                                session["CHECKBOX_SERVICE_MANAGER"] = CHECKBOX_VALUE;
                                break;
                            // Used for default Dashboard installer build
                            case "101": // Telemetry Collector
                                // 101 and 2 set the same telemetry property, as do 103 and 3 for
                                // the service manager; only 102 sets the standalone UI property.
                                session["CHECKBOX_TELEMETRY_COLLECTOR"] = CHECKBOX_VALUE;
                                break;
                            case "102": // Configuration UI
                                session["CHECKBOX_DASHBOARD_STANDALONE_UI"] = CHECKBOX_VALUE;
                                break;
                            case "103": // Service Manager
                                session["CHECKBOX_SERVICE_MANAGER"] = CHECKBOX_VALUE;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                session.Log($"InstallCustomActions.ActionsImpl.ParseInstallComponentsParamsAction.Execute() -> Error occurred, exception message: { ex.Message }.");
                // Properties set before the exception keep their values when Failure is returned.
                return ActionResult.Failure;
            }
            
            return ActionResult.Success;
        }
    }
}
