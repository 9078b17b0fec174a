/*
 * Finds which of four vendor-specific Recording Server services is present, then uses sc.exe to
 * set it to start automatically and to restart after failures. Utils.FindServiceName picks the
 * name from the candidate set; if none is found, the action returns NotExecuted and changes
 * nothing. The two sc.exe calls run in order with a hidden window, and an exception from either is
 * logged and reported as Failure.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using Microsoft.Win32;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using InstallCustomActions.Common;

	#endregion

	public static class SetRecordingServerAutomaticStartTypeAction
	{
		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.SetRecordingServerAutomaticStartTypeAction.Execute() -> SetRecordingServerAutomaticStartTypeAction install custom action started...");

				string recordingServerName = "";
				var vmsRecordingServerNames = new HashSet<string>() { Constants.RECORDING_SERVER_NAME_MILESTONE, Constants.RECORDING_SERVER_NAME_IDENTIV, Constants.RECORDING_SERVER_NAME_MOBOTIX, Constants.RECORDING_SERVER_NAME_SIEMENS };

				if (!Utils.FindServiceName(vmsRecordingServerNames, out recordingServerName))
				{
					session.Log("InstallCustomActions.ActionsImpl.SetRecordingServerAutomaticStartTypeAction.Execute() -> Unable to find Recording Server service name - EXIT.");
					return ActionResult.NotExecuted;
				}

				session.Log("InstallCustomActions.ActionsImpl.SetRecordingServerAutomaticStartTypeAction.Execute() -> Recording Server service name found, name: " + recordingServerName + ".");

				// Example: Milestone XProtect Recording Server becomes "Milestone XProtect
				// Recording Server", so sc.exe receives it as one argument.
				if (recordingServerName.Contains(" "))
				{
					// we need to encapsulate such service in " to make command line call valid in ExecuteCommand function
					recordingServerName = '"' + recordingServerName + '"';
				}

				Utils.ExecuteCommand(session, "sc.exe", $"config {recordingServerName} start= auto", ProcessWindowStyle.Hidden);
				// sc.exe needs a space after each option=. The first and second failures restart
				// the service after 60000 ms, and the third has an empty action. reset= 0 gives a
				// failure-count reset period of 0 seconds.
				Utils.ExecuteCommand(session, "sc.exe", $"failure {recordingServerName} reset= 0 actions= restart/60000/restart/60000//60000", ProcessWindowStyle.Hidden);
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.SetRecordingServerAutomaticStartTypeAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
