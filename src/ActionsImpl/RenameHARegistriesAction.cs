/*
 * Moves the high-availability registry subkeys hasvc, ha_rs_aa and ha_rs_ap from
 * HKLM\SOFTWARE\<TT_VENDOR_BRIDGE>\ha to the same names under HKLM\SOFTWARE\<TT_VENDOR>\ha, 64-bit
 * view, using Utils.RenameRegistry. It then passes the old ha key to Utils.DeleteRegKeyIfEmpty.
 * The steps run in order, and an exception in any of them skips the rest and returns Failure.
 */
using System;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using InstallCustomActions.Common;

namespace InstallCustomActions.ActionsImpl
{
	public static class RenameHARegistriesAction
    {
		public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.RenameHARegistriesAction.Execute() -> RenameHARegistriesAction install custom action started...");

                string ttVendor = session["TT_VENDOR"];
                string ttVendorBridge = session["TT_VENDOR_BRIDGE"];

                string regPathHaNew = $"SOFTWARE\\{ ttVendor }\\ha";
                string regPathHaOld = $"SOFTWARE\\{ ttVendorBridge }\\ha";

                // \hasvc
                Utils.RenameRegistry(session, RegistryHive.LocalMachine, RegistryView.Registry64, $"{ regPathHaOld }\\hasvc", $"{ regPathHaNew }\\hasvc");

                // \ha_rs_aa
                Utils.RenameRegistry(session, RegistryHive.LocalMachine, RegistryView.Registry64, $"{ regPathHaOld }\\ha_rs_aa", $"{ regPathHaNew }\\ha_rs_aa");

                // \ha_rs_ap
                Utils.RenameRegistry(session, RegistryHive.LocalMachine, RegistryView.Registry64, $"{ regPathHaOld }\\ha_rs_ap", $"{ regPathHaNew }\\ha_rs_ap");

                // Called after all three renames, so the check sees the old ha key with these
                // subkeys already moved.
                Utils.DeleteRegKeyIfEmpty(session, RegistryHive.LocalMachine, RegistryView.Registry64, regPathHaOld, "ha");
            }
            catch (Exception ex)
            {
                session.Log($"InstallCustomActions.ActionsImpl.RenameHARegistriesAction.Execute() -> Error occurred, exception message: { ex.Message }.");
                return ActionResult.Failure;
            }
            
            return ActionResult.Success;
        }
    }
}
