/*
 * Custom action that sets HA_FRAMEWORK_INSTALLED to the yes value only when
 * Utils.CheckServicePresent returns true for Constants.HASVC_SERVICE_NAME. Otherwise the property
 * is left as it was. Any exception is logged with its message and becomes Failure, so the caller
 * gets Success both when the property was set and when it was not.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using System;
	using InstallCustomActions.Common;

	#endregion

	/// <summary>
	/// Sets HA_FRAMEWORK_INSTALLED to "yes" when the hasvc service is installed.
	/// </summary>
	public static class CheckHAFrameworkIsInstalledAction
	{
		#region Private constants

		private const string PROP_HA_FRAMEWORK_INSTALLED = "HA_FRAMEWORK_INSTALLED";

		#endregion

		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.CheckHAFrameworkIsInstalledAction.Execute() -> CheckHAFrameworkIsInstalledAction install custom action started...");

				if (Utils.CheckServicePresent(Constants.HASVC_SERVICE_NAME))
				{
					session.Log("InstallCustomActions.ActionsImpl.CheckHAFrameworkIsInstalledAction.Execute() -> Service '" + Constants.HASVC_SERVICE_NAME + "' found, HA framework is installed.");
					session[PROP_HA_FRAMEWORK_INSTALLED] = Constants.YES_VALUE;
				}
				else
				{
					// Not finding the service is not an error: the property keeps whatever value
					// it already had, and the action still returns Success.
					session.Log("InstallCustomActions.ActionsImpl.CheckHAFrameworkIsInstalledAction.Execute() -> Service '" + Constants.HASVC_SERVICE_NAME + "' not found, HA framework is not installed.");
				}
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.CheckHAFrameworkIsInstalledAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
