/*
 * Custom action that asks Utils.FindServiceName for a match in the EVENT_SERVER_INSTALLED set of
 * DetectMilestoneApplicationsAction.VmsServiceNames and copies the reported name into
 * EVENT_SERVER_SERVICE_NAME. No match gives NotExecuted and leaves the property untouched; an
 * exception gives Failure.
 */
namespace InstallCustomActions.ActionsImpl
{
	#region [ Required namespaces ]

	using Microsoft.Deployment.WindowsInstaller;
	using System;
	using InstallCustomActions.Common;

	#endregion

	/// <summary>
	/// Stores the name of the first event server service found in EVENT_SERVER_SERVICE_NAME.
	/// </summary>
	public static class FindEventServerServiceNameAction
	{
		#region Private constants

		private const string PROP_EVENT_SERVER_SERVICE_NAME = "EVENT_SERVER_SERVICE_NAME";

		#endregion

		#region Public functions

		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log("InstallCustomActions.ActionsImpl.FindEventServerServiceNameAction.Execute() -> FindEventServerServiceNameAction install custom action started...");

				string eventServerName = "";

				// The shared table is indexed directly, so a missing EVENT_SERVER_INSTALLED entry
				// would throw KeyNotFoundException, which the catch below reports as Failure.
				if (!Utils.FindServiceName(DetectMilestoneApplicationsAction.VmsServiceNames["EVENT_SERVER_INSTALLED"], out eventServerName))
				{
					session.Log("InstallCustomActions.ActionsImpl.FindEventServerServiceNameAction.Execute() -> Unable to find Event Server service name - EXIT.");
					return ActionResult.NotExecuted;
				}

				session.Log("InstallCustomActions.ActionsImpl.FindEventServerServiceNameAction.Execute() -> Event Server service name found, name: " + eventServerName + ".");
				session[PROP_EVENT_SERVER_SERVICE_NAME] = eventServerName;
			}
			catch (Exception ex)
			{
				session.Log("InstallCustomActions.ActionsImpl.FindEventServerServiceNameAction.Execute() -> Error occurred, exception message: " + ex.Message + ".");
				return ActionResult.Failure;
			}

			return ActionResult.Success;
		}

		#endregion
	}
}
