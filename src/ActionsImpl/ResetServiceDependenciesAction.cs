/*
 * Calls Utils.ResetServiceDependency for a fixed list of pairs of service names, one call at a
 * time in the order shown, inside a single try block. An exception from any call skips every later
 * pair, logs the message and returns Failure. Pairs handled before the failure keep whatever
 * change their call made. hasplms is passed as the second name in five calls and never as the
 * first.
 */
using InstallCustomActions.Common;
using Microsoft.Deployment.WindowsInstaller;
using System;

namespace InstallCustomActions.ActionsImpl
{
    /// <summary>
    /// Set proper dependencies between Siemens services required by TIA Portal.
    /// </summary>
    public static class ResetServiceDependenciesAction
    {
        #region PUBLIC METHODS
        public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.ResetServiceDependenciesAction.Execute() -> ResetServiceDependenciesAction install custom action started...");

                // twsnode is paired with three services, one call per pair.
                Utils.ResetServiceDependency(session, "twsnode", "tboxmaster");
                Utils.ResetServiceDependency(session, "twsnode", "tierhttp");
                Utils.ResetServiceDependency(session, "twsnode", "tboxsvc");

                Utils.ResetServiceDependency(session, "twsd", "hasplms");

                Utils.ResetServiceDependency(session, "tiersvc", "tboxmaster");
                Utils.ResetServiceDependency(session, "tiersvc", "hasplms");

                Utils.ResetServiceDependency(session, "tboxmaster", "tboxcluster");
                // The name "Target Kit" contains a space and is passed as written.
                Utils.ResetServiceDependency(session, "tboxmaster", "Target Kit");
                Utils.ResetServiceDependency(session, "tboxmaster", "tierhttp");
                Utils.ResetServiceDependency(session, "tboxmaster", "hasplms");

                Utils.ResetServiceDependency(session, "tboxcluster", "hasplms");
                Utils.ResetServiceDependency(session, "Target Kit", "hasplms");
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not which pair failed.
                session.Log($"InstallCustomActions.ActionsImpl.ResetServiceDependenciesAction.Execute() -> Error occurred, exception message: {ex.Message}.");
                return ActionResult.Failure;
            }

            return ActionResult.Success;
        }
        #endregion
    }
}
