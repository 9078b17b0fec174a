/*
 * Checks that AddHasvcUserServiceLogonRights adds the service logon right to the policy file named
 * by LSA_POLICY when the account can be resolved. It also checks that the action fails, with an
 * error code in its log, when the account cannot be resolved.
 */
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace InstallCustomActions.Tests
{
    public class LogonRightsTests
    {
        [Fact]
        public void AddHasvcUserServiceLogonRights_GrantsTheRightToALocalAccount_AndFailsForAnUnknownOne()
        {
            // The temp file starts empty, so the single expected line shows the action appended
            // exactly one entry; LSA_POLICY is set before the first Host.Run.
            string policy = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("LSA_POLICY", policy);
            try
            {
                Assert.Equal(ActionResult.Success, Host.Run(CustomActions.AddHasvcUserServiceLogonRights, @"HASVC_SERVICE_LOGON_USER=.\root").Result);
                // root's uid is 0; the stand-in gives a local account the SID S-1-22-1-<uid>.
                Assert.Equal(new[] { "S-1-22-1-0 SeServiceLogonRight" }, File.ReadAllLines(policy));

                // The unknown account must not add a line, but only the result and the logged code
                // are asserted here.
                Host host = Host.Run(CustomActions.AddHasvcUserServiceLogonRights, "HASVC_SERVICE_LOGON_USER=no-such-account");
                Assert.Equal(ActionResult.Failure, host.Result);
                Assert.Contains("error code: 1332", host.Log);
            }
            finally
            {
                // The finally block clears the variable and deletes the file even when an
                // assertion throws, so later runs never see this policy file.
                Environment.SetEnvironmentVariable("LSA_POLICY", null);
                File.Delete(policy);
            }
        }
    }
}
