/*
 * Moves the msxpsvc registry subkey from HKLM\SOFTWARE\<TT_VENDOR_BRIDGE>\ha to
 * HKLM\SOFTWARE\<TT_VENDOR>\ha, 64-bit view, via Utils.RenameRegistry. It then passes the old ha
 * key to Utils.DeleteRegKeyIfEmpty. It uses the same old and new ha paths as
 * RenameHARegistriesAction and handles a subkey that action does not touch. Any exception is
 * logged and returns Failure.
 */
using System;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using InstallCustomActions.Common;

namespace InstallCustomActions.ActionsImpl
{
    public static class RenameMSXPRegistryAction
    {
        public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.RenameMSXPRegistryAction.Execute() -> RenameMSXPRegistryAction install custom action started...");

                string ttVendor = session["TT_VENDOR"];
                string ttVendorBridge = session["TT_VENDOR_BRIDGE"];

                // Both paths end in \ha; the subkey moved here is named separately below.
                string regPathHaNew = $"SOFTWARE\\{ ttVendor }\\ha";
                string regPathHaOld = $"SOFTWARE\\{ ttVendorBridge }\\ha";

                // \msxpsvc
                Utils.RenameRegistry(session, RegistryHive.LocalMachine, RegistryView.Registry64, $"{ regPathHaOld }\\msxpsvc", $"{ regPathHaNew }\\msxpsvc");

                Utils.DeleteRegKeyIfEmpty(session, RegistryHive.LocalMachine, RegistryView.Registry64, regPathHaOld, "ha");
            }
            catch (Exception ex)
            {
                session.Log($"InstallCustomActions.ActionsImpl.RenameMSXPRegistryAction.Execute() -> Error occurred, exception message: { ex.Message }.");
                return ActionResult.Failure;
            }
            
            return ActionResult.Success;
        }
    }
}
