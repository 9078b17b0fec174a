/*
 * Writes a stop_timeout value of 5 into the same module settings key that SetHAPluginsAction uses,
 * SOFTWARE\vendor\product\module\settings, built from three session properties, in HKLM's 64-bit
 * view. Errors are logged and returned as Failure.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using Microsoft.Win32;
	using System;
	using InstallCustomActions.Common;

	#endregion

	public static class SetServiceStopTimeoutAction
	{
		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.SetServiceStopTimeoutAction.Execute() -> SetServiceStopTimeoutAction install custom action started...");

				string vendorName = session[Constants.PROP_TT_VENDOR];
				string productName = session[Constants.PROP_TT_PRODUCT_NAME_LOW];
				string moduleName = session[Constants.PROP_TT_MODULE_NAME];
				string registryPath = String.Format("SOFTWARE\\{0}\\{1}\\{2}\\settings", vendorName, productName, moduleName);
				const int stopTimeout = 5;

				// The int constant is passed together with RegistryValueKind.String, so how it is
				// stored is decided by Utils.SetRegistryValue.
				Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.String, registryPath, "stop_timeout", stopTimeout, true);
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.SetServiceStopTimeoutAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
