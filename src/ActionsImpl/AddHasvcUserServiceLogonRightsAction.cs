/*
 * Grants the Windows service logon right to the account named in the installer property
 * HASVC_SERVICE_LOGON_USER. It strips a leading ".\" local-machine prefix from the name, then asks
 * LsaWrapper.SetRight to add SeServiceLogonRight. Any nonzero result from SetRight, and any
 * exception, is logged and returned as ActionResult.Failure. Only a zero result reaches Success.
 */
using System;
using InstallCustomActions.Common;
using Microsoft.Deployment.WindowsInstaller;

namespace InstallCustomActions.ActionsImpl
{
    public static class AddHasvcUserServiceLogonRightsAction
    {
        private const string PROP_HASVC_SERVICE_LOGON_USER = "HASVC_SERVICE_LOGON_USER";
        private const string ACCOUNT_SERVICE_LOGON_PRIVILEGE = "SeServiceLogonRight";

        public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log($"InstallCustomActions.ActionsImpl.{nameof(AddHasvcUserServiceLogonRightsAction)}.{nameof(Execute)}() -> {nameof(AddHasvcUserServiceLogonRightsAction)} install custom action started...");
                string hasvcServiceLogonUser = session[PROP_HASVC_SERVICE_LOGON_USER];

                // check local user
                if (hasvcServiceLogonUser.StartsWith(".\\"))
                {
                    session.Log($"InstallCustomActions.ActionsImpl.{nameof(AddHasvcUserServiceLogonRightsAction)}.{nameof(Execute)}() -> Local username starts with '.\\', remove it.");
                    // Substring(2) drops exactly the two characters ".\", so ".\svcuser" becomes
                    // "svcuser", the bare name that LookupAccountName inside SetRight receives.
                    hasvcServiceLogonUser = hasvcServiceLogonUser.Substring(2);
                }
                long returnValue = LsaWrapper.SetRight(session, hasvcServiceLogonUser, ACCOUNT_SERVICE_LOGON_PRIVILEGE);
                // Zero means success. A nonzero value is the Win32 error code from whichever
                // SetRight step failed: the account lookup, opening the policy, or adding the
                // right.
                if (returnValue !=  0)
                {
                    session.Log($"InstallCustomActions.ActionsImpl.{nameof(AddHasvcUserServiceLogonRightsAction)}.{nameof(Execute)}() -> {nameof(LsaWrapper)}.{nameof(LsaWrapper.SetRight)}() failed, account name: {hasvcServiceLogonUser}, privilege: {ACCOUNT_SERVICE_LOGON_PRIVILEGE}, error code: {returnValue}.");
                    return ActionResult.Failure;
                }
            }
            catch (Exception ex)
            {
                // Catching here turns any exception into a logged Failure instead of letting it
                // escape to the installer.
                session.Log($"InstallCustomActions.ActionsImpl.{nameof(AddHasvcUserServiceLogonRightsAction)}.{nameof(Execute)}() -> Error occurred, exception message: {ex.Message}.");
                return ActionResult.Failure;
            }

            return ActionResult.Success;
        }
    }
}
