/*
 * Moves the high-availability logs ha0.log, ha1.log and ha2.log from the CommonApplicationData
 * folder named by TT_VENDOR_BRIDGE to the one named by TT_VENDOR, through Utils.MoveFile. Its
 * boolean result is ignored, so a file that is not moved neither stops the loop nor changes the
 * outcome; only an exception makes the action return Failure.
 */
using System;
using Microsoft.Deployment.WindowsInstaller;
using InstallCustomActions.Common;

namespace InstallCustomActions.ActionsImpl
{
    public static class MoveHALogsAction
    {
        public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.MoveHALogsAction.Execute() -> MoveHALogsAction install custom action started...");

                string ttVendor = session["TT_VENDOR"];
                string ttVendorBridge = session["TT_VENDOR_BRIDGE"];

                string commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                string hostLogDirOld = $"{ commonAppDataPath }\\{ ttVendorBridge }";
                string hostLogDirNew = $"{ commonAppDataPath }\\{ ttVendor }";

                // i runs from 0 to 2, giving exactly three names; with base folder C and vendor X,
                // i = 1 yields C\X\ha1.log.
                for (int i = 0; i < 3; i++)
                {
                    string hostLogFilePathOld = $"{ hostLogDirOld }\\ha{ i }.log";
                    string hostLogFilePathNew = $"{ hostLogDirNew }\\ha{ i }.log";
                    
                    Utils.MoveFile(session, hostLogFilePathOld, hostLogFilePathNew, hostLogDirOld);
                }
            }
            catch (Exception ex)
            {
                session.Log($"InstallCustomActions.ActionsImpl.MoveHALogsAction.Execute() -> Error occurred, exception message: { ex.Message }.");
                return ActionResult.Failure;
            }
            
            return ActionResult.Success;
        }
    }
}
