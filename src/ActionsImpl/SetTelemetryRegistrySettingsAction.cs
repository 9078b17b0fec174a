/*
 * Sets allow_remote to 1 under SOFTWARE\vendor\telemetry\telemetrycollector\settings in HKLM's
 * 64-bit view. Only the vendor segment comes from the session; the rest of the path is fixed.
 * Errors are logged and returned as Failure.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using Microsoft.Win32;
	using System;
	using InstallCustomActions.Common;

	#endregion

	public static class SetTelemetryRegistrySettingsAction
	{
		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.SetTelemetryRegistrySettingsAction.Execute() -> SetTelemetryRegistrySettingsAction install custom action started...");

				string vendorName = session[Constants.PROP_TT_VENDOR];
				string registryPath = String.Format(@"SOFTWARE\{0}\telemetry\telemetrycollector\settings", vendorName);

				// The integer 1 is passed with RegistryValueKind.String, so Utils.SetRegistryValue
				// decides how it is stored.
				Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.String, registryPath, "allow_remote", 1, true);
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.SetTelemetryRegistrySettingsAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
