/*
 * Tries to uninstall two products through Utils.TryUninstallProduct, each identified by a fixed
 * upgrade code and given a display name. The calls run in order, so an exception from the first
 * skips the second. Any exception is logged and turned into Failure.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using System;
	using System.Reflection;
	using InstallCustomActions.Common;

	#endregion

	public static class UninstallObsoleteHAModulesAction
	{
		#region Private constants

		private const string HA_CLIENT_MODULE_UPGRADE_CODE = "{6F35FB06-2677-4588-9AEE-D2FD665A0E8F}";
		private const string HARBITER_UPGRADE_CODE = "{CC4D6B51-E958-4B7B-97DA-1F145F9A6CB2}";

		#endregion

		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.UninstallObsoleteHAModulesAction.Execute() -> UninstallObsoleteHAModulesAction install custom action started...");
				Utils.TryUninstallProduct(session, HA_CLIENT_MODULE_UPGRADE_CODE, "Surveillance HA Client Module");
				// Reached only after the HA client module call returns without throwing.
				Utils.TryUninstallProduct(session, HARBITER_UPGRADE_CODE, "Surveillance HArbiter");
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.UninstallObsoleteHAModulesAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
