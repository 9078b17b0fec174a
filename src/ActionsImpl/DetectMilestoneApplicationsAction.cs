/*
 * Custom action that walks the entries of VmsServiceNames and, for each role whose set gives a
 * match from Utils.FindServiceName, sets that role's property to the yes value. Roles without a
 * match are only logged, and their property is left as it was. An exception stops the walk part
 * way, so properties set before it stay set while the action reports Failure.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using System;
	using System.Collections.Generic;
	using InstallCustomActions.Common;

	#endregion

	/// <summary>
	/// Sets MANAGEMENT_SERVER_INSTALLED, RECORDING_SERVER_INSTALLED and EVENT_SERVER_INSTALLED to
	/// "yes" for each of those services found.
	/// </summary>
	public static class DetectMilestoneApplicationsAction
	{
		#region Public constants

		/// <summary>
		/// The property set for each server role, with the service names that role is installed
		/// under; ConfigureTelemetryItemsAction and FindEventServerServiceNameAction look for the same
		/// services.
		/// </summary>
		public static readonly IDictionary<string, HashSet<string>> VmsServiceNames = new Dictionary<string, HashSet<string>>()
		{
			{ "MANAGEMENT_SERVER_INSTALLED", new HashSet<string>() { Constants.MANAGEMENT_SERVER_NAME_MILESTONE, Constants.MANAGEMENT_SERVER_NAME_IDENTIV, Constants.MANAGEMENT_SERVER_NAME_MOBOTIX, Constants.MANAGEMENT_SERVER_NAME_SIEMENS } },
			{ "RECORDING_SERVER_INSTALLED", new HashSet<string>() { Constants.RECORDING_SERVER_NAME_MILESTONE, Constants.RECORDING_SERVER_NAME_IDENTIV, Constants.RECORDING_SERVER_NAME_MOBOTIX, Constants.RECORDING_SERVER_NAME_SIEMENS } },
			{ "EVENT_SERVER_INSTALLED", new HashSet<string>() { Constants.EVENT_SERVER_NAME_MILESTONE, Constants.EVENT_SERVER_NAME_IDENTIV, Constants.EVENT_SERVER_NAME_MOBOTIX, Constants.EVENT_SERVER_NAME_SIEMENS } }
		};

		#endregion

		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.DetectMilestoneApplicationsAction.Execute() -> DetectMilestoneApplicationsAction install custom action started...");

				// Each role is handled on its own, so the dictionary's enumeration order only
				// changes the order of the log lines, not which properties end up set.
				foreach (KeyValuePair<string, HashSet<string>> pair in VmsServiceNames)
				{
					string serviceName;
					if (Utils.FindServiceName(pair.Value, out serviceName))
					{
						session.Log("InstallCustomActions.ActionsImpl.DetectMilestoneApplicationsAction.Execute() -> Service found, name: " + serviceName + ", set " + pair.Key + ".");
						// The key is also the session property name, so renaming a key renames the
						// property that is set. FindEventServerServiceNameAction looks up the key
						// EVENT_SERVER_INSTALLED directly, so changing that key would make its
						// lookup throw.
						session[pair.Key] = Constants.YES_VALUE;
					}
					else
					{
						session.Log("InstallCustomActions.ActionsImpl.DetectMilestoneApplicationsAction.Execute() -> No service found for " + pair.Key + ".");
					}
				}
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.DetectMilestoneApplicationsAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
