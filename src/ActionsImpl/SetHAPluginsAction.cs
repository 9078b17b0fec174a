/*
 * Writes a fixed, semicolon-terminated list of four plugin DLL names into the plugins value of the
 * module's settings key under HKLM, in the 64-bit registry view. The key path is built from three
 * installer properties read from the session. Any exception is logged and returned as Failure.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using Microsoft.Win32;
	using System;
	using InstallCustomActions.Common;

	#endregion

	public static class SetHAPluginsAction
	{
		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.SetHAPluginsAction.Execute() -> SetHAPluginsAction install custom action started...");

				string vendorName = session[Constants.PROP_TT_VENDOR];
				string productName = session[Constants.PROP_TT_PRODUCT_NAME_LOW];
				string moduleName = session[Constants.PROP_TT_MODULE_NAME];
				// Example: vendor V, product p and module m give SOFTWARE\V\p\m\settings.
				string registryPath = String.Format("SOFTWARE\\{0}\\{1}\\{2}\\settings", vendorName, productName, moduleName);
				string plugins = "dns_cfg.dll;ha_ms_sql.dll;ha_ms_xp_ms.dll;ha_ms_xp_rs.dll;";

				Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.String, registryPath, "plugins", plugins, true);
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.SetHAPluginsAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
