/*
 * Windows Installer entry points for the custom actions. Each method passes the session to the
 * matching Execute method in InstallCustomActions.ActionsImpl and returns that ActionResult
 * unchanged, with no logic of its own.
 */
using InstallCustomActions.ActionsImpl;
using Microsoft.Deployment.WindowsInstaller;

namespace InstallCustomActions
{
    public class CustomActions
    {
        /// <summary>
        /// The CustomAction attribute exports the method to the installer under its method name, so
        /// renaming a method changes the name any custom action reference must use.
        /// </summary>
        [CustomAction]
        public static ActionResult SetServicesCrashDumps(Session session)
        {
            return SetServicesCrashDumpsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult SetRecordingServerAutomaticStartType(Session session)
        {
            return SetRecordingServerAutomaticStartTypeAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult FindEventServerServiceName(Session session)
        {
            return FindEventServerServiceNameAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult SetVmsProfileRegistry(Session session)
        {
            return SetVmsProfileRegistryAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult CheckHasvcUser(Session session)
        {
            return CheckHasvcUserAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult AddHasvcUserServiceLogonRights(Session session)
        {
            // Delegates to AddHasvcUserServiceLogonRightsAction.Execute, which grants
            // SeServiceLogonRight to the account in HASVC_SERVICE_LOGON_USER and returns Failure
            // on any lookup, policy or rights error.
            return AddHasvcUserServiceLogonRightsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult GetExistingVmsProfile(Session session)
        {
            return GetExistingVmsProfileAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult ConfigureTelemetryItems(Session session)
        {
            return ConfigureTelemetryItemsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult SetBridgeRegistrySettings(Session session)
        {
            return SetBridgeRegistrySettingsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult SetBridgePlugin(Session session)
        {
            return SetBridgePluginAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult SetHAPlugins(Session session)
        {
            return SetHAPluginsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult SetServiceStopTimeout(Session session)
        {
            return SetServiceStopTimeoutAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult SetProvidersRegistry(Session session)
        {
            return SetProvidersRegistryAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult ParseInstallComponentsParams(Session session)
        {
            return ParseInstallComponentsParamsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult DetectMilestoneApplications(Session session)
        {
            return DetectMilestoneApplicationsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult SetTelemetryRegistrySettings(Session session)
        {
            return SetTelemetryRegistrySettingsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult MoveHALogs(Session session)
        {
            return MoveHALogsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult MoveMIPPluginSettings(Session session)
        {
            return MoveMIPPluginSettingsAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult RenameMSXPRegistry(Session session)
        {
            return RenameMSXPRegistryAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult RenameHARegistries(Session session)
        {
            return RenameHARegistriesAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult UninstallObsoleteHAModules(Session session)
        {
            return UninstallObsoleteHAModulesAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult UninstallJobManagerApp(Session session)
        {
            return UninstallJobManagerAppAction.Execute(session);
        }

        [CustomAction]
        public static ActionResult PopulateVMSProfiles(Session session)
        {
            return PopulateVMSProfilesAction.Execute(session);
        }
      
        /// <summary>
        /// The exported entry point name is CheckHAFramerowkIsInstalled exactly as spelled, while
        /// the class it calls is CheckHAFrameworkIsInstalledAction. Installer references must use
        /// the method's spelling.
        /// </summary>
        [CustomAction]
        public static ActionResult CheckHAFramerowkIsInstalled(Session session)
        {
            return CheckHAFrameworkIsInstalledAction.Execute(session);
        }

    }
}
