/*
 * Moves one MIP plugin settings file, named by the SETTINGS_FILE_NAME property, from the
 * CommonApplicationData folder of TT_VENDOR_BRIDGE into TT_VENDOR\mip-plugin-settings. It tries
 * the bridge vendor's mip-plugin-settings subfolder first and bridge-mip-plugins second, each
 * through Utils.MoveFile, which also receives the source folder. After a successful move the
 * bridge vendor folder itself is removed when nothing is left in it. The result is Success after a
 * move, NotExecuted when neither source worked, and Failure on any exception.
 */
using System;
using System.Linq;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using InstallCustomActions.Common;

namespace InstallCustomActions.ActionsImpl
{
    public static class MoveMIPPluginSettingsAction
    {
        public const string PROP_SETTINGS_FILE_NAME = "SETTINGS_FILE_NAME";
        public const string OLD_SETTINGS_FOLDER = "bridge-mip-plugins";
        public const string NEW_SETTINGS_FOLDER = "mip-plugin-settings";

        public static ActionResult Execute(Session session)
        {
            // Stays NotExecuted when neither location yields a move, so a missing file is not reported as
            // a failure.
            ActionResult ret = ActionResult.NotExecuted;

            try
            {
                session.Log("InstallCustomActions.ActionsImpl.MoveMIPPluginSettingsAction.Execute() -> MoveMIPPluginSettingsAction install custom action started...");

                string ttVendor = session["TT_VENDOR"];
                string ttVendorBridge = session["TT_VENDOR_BRIDGE"];

                string settingsFileName = session[PROP_SETTINGS_FILE_NAME];

                string commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                
                string filePathNew = commonAppDataPath + "\\" + ttVendor + "\\" + NEW_SETTINGS_FOLDER + "\\" + settingsFileName;
                // The first source keeps the current folder name but sits under the bridge vendor;
                // for base C, bridge vendor B and file s.json it is
                // C\B\mip-plugin-settings\s.json.
                string settingFolderOld = commonAppDataPath + "\\" + ttVendorBridge + "\\" + NEW_SETTINGS_FOLDER;
                string filePathOld = settingFolderOld + "\\" + settingsFileName;

                bool isSuccess = Utils.MoveFile(session, filePathOld, filePathNew, settingFolderOld);

                if (isSuccess)
                {
                    session.Log($"InstallCustomActions.ActionsImpl.MoveMIPPluginSettingsAction.Execute() -> Renamed settings file: { filePathOld } -> { filePathNew }.");

                    ret = ActionResult.Success;
                }
                else
                {
                    // Try with old settings folder name 'bridge-mip-plugins' instead of actual name 'mip-plugin-settings'
                    string settingFolderOldAlternative = commonAppDataPath + "\\" + ttVendorBridge + "\\" + OLD_SETTINGS_FOLDER;
                    string filePathOldAlternative = settingFolderOldAlternative + "\\" + settingsFileName;

                    // The destination is the same in both attempts; only the source folder
                    // differs.
                    isSuccess = Utils.MoveFile(session, filePathOldAlternative, filePathNew, settingFolderOldAlternative);

                    if (isSuccess)
                    {
                        session.Log($"InstallCustomActions.ActionsImpl.MoveMIPPluginSettingsAction.Execute() -> Renamed settings file: { filePathOldAlternative } -> { filePathNew }.");

                        ret = ActionResult.Success;
                    }
                }

                // If directory is empty, delete it.
                if (isSuccess)
                {
                    string bridgeSettingsDir = commonAppDataPath + "\\" + ttVendorBridge;

                    // Only the top-level bridge vendor folder is checked, not the settings
                    // subfolder, and any file or subfolder in it keeps it. If that folder is
                    // missing, the exception lands in the catch and the result becomes Failure
                    // although the file was already moved.
                    bool dirIsEmpty = !Directory.EnumerateFileSystemEntries(bridgeSettingsDir).Any();

                    if (dirIsEmpty)
                    {
                        session.Log($"InstallCustomActions.ActionsImpl.MoveMIPPluginSettingsAction.Execute() -> Directory '{ bridgeSettingsDir }' is empty - delete it.");
                        // A non-recursive delete, which is why it runs only after the emptiness
                        // check.
                        Directory.Delete(bridgeSettingsDir);
                    }
                }
            }
            catch (Exception ex)
            {
                session.Log($"InstallCustomActions.ActionsImpl.MoveMIPPluginSettingsAction.Execute() -> Error occurred, exception message: { ex.Message }.");
                return ActionResult.Failure;
            }
            
            return ret;
        }
    }
}
