/*
 * Custom action that collects one service name for each role in
 * DetectMilestoneApplicationsAction.VmsServiceNames for which Utils.FindServiceName succeeds, each
 * followed by ';'. It writes the result as the string value items under
 * SOFTWARE\<TT_VENDOR>\telemetry\telemetrycollector\settings in HKLM's 64-bit view. If no role
 * yields a name, it writes nothing and returns NotExecuted; exceptions become Failure.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using Microsoft.Win32;
	using System;
	using System.Collections.Generic;
	using InstallCustomActions.Common;

	#endregion

	/// <summary>
	/// Lists the installed management, recording and event server services as the telemetry
	/// collector's items.
	/// </summary>
	public static class ConfigureTelemetryItemsAction
	{
		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.ConfigureTelemetryItemsAction.Execute() -> ConfigureTelemetryItemsAction install custom action started...");

				string items = "";
				foreach (HashSet<string> serviceNames in DetectMilestoneApplicationsAction.VmsServiceNames.Values)
				{
					string serviceName;
					// Each found name is followed by ';', so two found roles give, for example,
					// "a;b;" with a trailing separator, and a role with no match adds nothing.
					if (Utils.FindServiceName(serviceNames, out serviceName))
						items += serviceName + ";";
				}

				if (items.Length == 0)
				{
					session.Log("InstallCustomActions.ActionsImpl.ConfigureTelemetryItemsAction.Execute() -> No telemetry item found - EXIT.");
					return ActionResult.NotExecuted;
				}

				session.Log("InstallCustomActions.ActionsImpl.ConfigureTelemetryItemsAction.Execute() -> Telemetry items: " + items + ".");

				// TT_VENDOR picks the branch of SOFTWARE, so each vendor gets its own telemetry
				// settings key.
				string vendorName = session[Constants.PROP_TT_VENDOR];
				string registryPath = String.Format(@"SOFTWARE\{0}\telemetry\telemetrycollector\settings", vendorName);

				Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.String, registryPath, "items", items, true);
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.ConfigureTelemetryItemsAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
