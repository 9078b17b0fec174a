/*
 * Reads the vms value under the vendor's HKLM software key, 64-bit view, and copies it into the
 * EXISTING_VMS_PROFILE installer property. A missing or non-string value stores the sentinel
 * set_by_cbs instead, the same marker other actions in this project test for. Any exception is
 * logged and reported as Failure; otherwise the action returns Success.
 */
using System;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using InstallCustomActions.Common;

namespace InstallCustomActions.ActionsImpl
{
	public static class GetExistingVmsProfileAction
    {
		private const string PROP_EXISTING_VMS_PROFILE = "EXISTING_VMS_PROFILE";

		public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.GetExistingVmsProfileAction.Execute() -> GetExistingVmsProfileAction install custom action started...");

                string ttVendor = session["TT_VENDOR"];

                // The key path is SOFTWARE\ plus TT_VENDOR, so for a vendor X this reads value vms
                // under HKLM\SOFTWARE\X.
                object existingVmsProfile = Utils.GetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, "SOFTWARE\\" + ttVendor, "vms");

                if (existingVmsProfile == null)
                {
                    session.Log("InstallCustomActions.ActionsImpl.GetExistingVmsProfileAction.Execute() -> Existing VMS profile NOT FOUND.");
                    session[PROP_EXISTING_VMS_PROFILE] = "set_by_cbs";
                }
                else if (existingVmsProfile.GetType() != typeof(string))
                {
                    session.Log($"InstallCustomActions.ActionsImpl.GetExistingVmsProfileAction.Execute() -> Existing VMS profile is not string. Type: { existingVmsProfile.GetType() }, value: { existingVmsProfile }.");
                    session[PROP_EXISTING_VMS_PROFILE] = "set_by_cbs";
                }
                else
                {
                    session.Log($"InstallCustomActions.ActionsImpl.GetExistingVmsProfileAction.Execute() -> Existing VMS profile FOUND: { existingVmsProfile.ToString() }.");
                    session[PROP_EXISTING_VMS_PROFILE] = existingVmsProfile.ToString();
                }
            }
            catch (Exception ex)
            {
                session.Log($"InstallCustomActions.ActionsImpl.GetExistingVmsProfileAction.Execute() -> Error occurred, exception message: { ex.Message }.");
                return ActionResult.Failure;
            }
            
            return ActionResult.Success;
        }
    }
}
