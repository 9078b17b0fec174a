/*
 * Turns on Windows Error Reporting local crash dumps for each executable listed in the
 * SERVICE_EXE_NAMES property. For every name it sets three values in a subkey named after the .exe
 * under the LocalDumps key: the dump folder, the number of dumps to keep and the dump type. Dumps
 * go to a per-executable folder under the vendor's CrashDumps directory in the common application
 * data folder. An exception ends the loop, so names after the failing one are not configured.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using Microsoft.Win32;
	using System;
	using InstallCustomActions.Common;

	#endregion

	public static class SetServicesCrashDumpsAction
	{
		#region Private constants

		private const string PROP_SERVICE_EXE_NAMES = "SERVICE_EXE_NAMES";
		private const int CRASH_DUMPS_COUNT = 5; // store maximum of 5 dumps on the disk
		private const int CRASH_DUMPS_TYPE = 2; // full dump

		#endregion

		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.SetServicesCrashDumpsAction.Execute() -> SetServicesCrashDumpsAction install custom action started...");

				string vendorName = session[Constants.PROP_TT_VENDOR];
				// Names are split on commas only, with no trimming. Each must be given without the
				// .exe suffix, which is appended below.
				string[] serviceExeNames = session[PROP_SERVICE_EXE_NAMES].Split(',');
				string registryPathBase = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps";
				string dumpDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + vendorName + @"\CrashDumps";

				foreach (string serviceExeName in serviceExeNames)
				{
					// Example: vendor V and name svc give the key LocalDumps\svc.exe, with
					// DumpFolder such as C:\ProgramData\V\CrashDumps\svc\.
					Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.ExpandString, registryPathBase + @"\" + serviceExeName + ".exe", "DumpFolder", dumpDir + @"\" + serviceExeName + @"\", true);
					Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.DWord, registryPathBase + @"\" + serviceExeName + ".exe", "DumpCount", CRASH_DUMPS_COUNT, false);
					Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.DWord, registryPathBase + @"\" + serviceExeName + ".exe", "DumpType", CRASH_DUMPS_TYPE, false);
				}
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.SetServicesCrashDumpsAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
