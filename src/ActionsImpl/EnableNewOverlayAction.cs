using Microsoft.Deployment.WindowsInstaller;
using System;

namespace InstallCustomActions.ActionsImpl
{
    /// <summary>
    /// Force the generation of new processes as an overlay form for the built-in automation tasks.
    /// </summary>
    public static class EnableNewOverlayAction
    {
        #region PUBLIC METHODS
        /// <summary>
        /// Kept so that an installer still referencing this entry point finds it; it only logs and
        /// always returns Success.
        /// </summary>
        public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.EnableNewOverlayAction.Execute() -> EnableNewOverlayAction is disabled, will not execute."); // For backwards compatibility.
            }
            catch (Exception ex)
            {
                // Only a failure while writing the log could get here.
                session.Log($"InstallCustomActions.ActionsImpl.EnableNewOverlayAction.Execute() -> Error occurred, exception message: {ex.Message}.");
                return ActionResult.Failure;
            }

            return ActionResult.Success;
        }
        #endregion
    }
}
