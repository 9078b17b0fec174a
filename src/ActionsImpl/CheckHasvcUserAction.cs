/*
 * Custom action that reads the ObjectName value of the hasvc service's key in HKLM's 64-bit view
 * and stores it as text in HASVC_SERVICE_LOGON_USER. It returns NotExecuted and leaves the
 * property unset when the service check fails or the value is missing. It returns Failure when
 * anything throws, and Success only after the property is written.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using Microsoft.Win32;
	using System;
	using InstallCustomActions.Common;

	#endregion

	/// <summary>
	/// Stores the logon account of the installed hasvc service in HASVC_SERVICE_LOGON_USER, the
	/// property AddHasvcUserServiceLogonRights reads.
	/// </summary>
	public static class CheckHasvcUserAction
	{
		#region Private constants

		private const string PROP_HASVC_SERVICE_LOGON_USER = "HASVC_SERVICE_LOGON_USER";

		#endregion

		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.CheckHasvcUserAction.Execute() -> CheckHasvcUserAction install custom action started...");

				if (!Utils.CheckServicePresent(Constants.HASVC_SERVICE_NAME))
				{
					session.Log("InstallCustomActions.ActionsImpl.CheckHasvcUserAction.Execute() -> Service '" + Constants.HASVC_SERVICE_NAME + "' not found - EXIT.");
					// NotExecuted rather than Failure: with no service there is nothing to read,
					// and that is not treated as a failed install.
					return ActionResult.NotExecuted;
				}

				// The service's logon account is the value ObjectName of its key.
				object logonUser = Utils.GetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, @"SYSTEM\CurrentControlSet\Services\" + Constants.HASVC_SERVICE_NAME, "ObjectName");
				// A null here covers both a missing value and a missing key, and both are reported
				// the same way.
				if (logonUser == null)
				{
					session.Log("InstallCustomActions.ActionsImpl.CheckHasvcUserAction.Execute() -> Logon user of service '" + Constants.HASVC_SERVICE_NAME + "' not found - EXIT.");
					return ActionResult.NotExecuted;
				}

				session.Log("InstallCustomActions.ActionsImpl.CheckHasvcUserAction.Execute() -> Logon user of service '" + Constants.HASVC_SERVICE_NAME + "' found, user: " + logonUser + ".");
				// ToString turns whatever object the registry read returned into the string a
				// session property needs.
				session[PROP_HASVC_SERVICE_LOGON_USER] = logonUser.ToString();
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.CheckHasvcUserAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
