/*
 * Asks Utils.TryUninstallProduct to remove the product identified by a fixed upgrade code, passing
 * a display name with it. Only an exception escaping that call makes the action log the message
 * and return Failure; otherwise it returns Success.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using System;
	using InstallCustomActions.Common;

	#endregion

	public static class UninstallJobManagerAppAction
	{
		#region Private constants

		private const string JOB_MANAGER_UPGRADE_CODE = "{F46D4F95-A2F9-4FB1-AA78-AD0499664AA9}";

		#endregion

		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.UninstallJobManagerAppAction.Execute() -> UninstallJobManagerAppAction install custom action started...");
				Utils.TryUninstallProduct(session, JOB_MANAGER_UPGRADE_CODE, "Surveillance Bridge Job Manager");
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.UninstallJobManagerAppAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
