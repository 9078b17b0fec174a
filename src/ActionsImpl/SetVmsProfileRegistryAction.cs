/*
 * Copies the VMS_PROFILE installer property into the vms string value of SOFTWARE\vendor in HKLM's
 * 64-bit view. Nothing is written while the property still holds the set_by_cbs placeholder or is
 * empty or whitespace; in that case the action returns NotExecuted.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using Microsoft.Win32;
	using System;
	using InstallCustomActions.Common;

	#endregion

	public static class SetVmsProfileRegistryAction
	{
		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.SetVmsProfileRegistryAction.Execute() -> SetVmsProfileRegistryAction install custom action started...");

				string vendorName = session[Constants.PROP_TT_VENDOR];
				string vmsProfile = session[Constants.PROP_VMS_PROFILE];
				string registryPath = "SOFTWARE\\" + vendorName;

				// Example: set_by_cbs or a single space skips the write. Milestone is written as
				// given, since the value is not checked against the profile constants.
				if (vmsProfile == Constants.SET_BY_CBS_VALUE || string.IsNullOrWhiteSpace(vmsProfile))
				{
					session.Log("InstallCustomActions.ActionsImpl.SetVmsProfileRegistryAction.Execute() -> Unknown or empty VMS profile: " + vmsProfile + " - EXIT.");
					return ActionResult.NotExecuted;
				};

				Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.String, registryPath, "vms", vmsProfile, true);
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.SetVmsProfileRegistryAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
