/*
 * Execute returns SkipRemainingActions as soon as it runs, without reading any session property or
 * writing to the registry. In Windows Installer, that result tells the installer to skip the rest
 * of the current action sequence.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using Microsoft.Win32;
	using System;
	using InstallCustomActions.Common;

	#endregion

	public static class SetProvidersRegistryAction
	{
		#region Private constants

		private const string PROP_PROVIDERS = "PROVIDERS";

		#endregion

		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				return ActionResult.SkipRemainingActions;
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.SetProvidersRegistryAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}
		}

		#endregion
	}
}
