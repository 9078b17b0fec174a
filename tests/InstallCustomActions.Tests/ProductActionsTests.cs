/*
 * Tests the actions that remove installed products, using a product list in the file that
 * MSI_PRODUCTS names, one line per product: upgrade code, product code and version. xUnit creates
 * a new instance for each test, so the constructor points the variable at a fresh temp file each
 * time, and Dispose clears the variable and deletes the file. Install overwrites the list before
 * an action runs, and the assertions read back which lines remain.
 */
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace InstallCustomActions.Tests
{
    public class ProductActionsTests : IDisposable
    {
        /// <summary>
        /// Upgrade codes the actions search for; Other matches none of them and must survive every
        /// removal.
        /// </summary>
        private const string JobManager = "{F46D4F95-A2F9-4FB1-AA78-AD0499664AA9}";
        private const string HaClientModule = "{6F35FB06-2677-4588-9AEE-D2FD665A0E8F}";
        private const string HArbiter = "{CC4D6B51-E958-4B7B-97DA-1F145F9A6CB2}";
        private const string Other = "{0D1E2F3A-4B5C-6D7E-8F90-A1B2C3D4E5F6}";
        private readonly string products = Path.GetTempFileName();

        public ProductActionsTests()
        {
            Environment.SetEnvironmentVariable("MSI_PRODUCTS", products);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MSI_PRODUCTS", null);
            File.Delete(products);
        }

        private void Install(params string[] lines) => File.WriteAllLines(products, lines);

        [Fact]
        public void UninstallJobManagerApp_RemovesTheFirstJobManagerProductOnly()
        {
            // Two JobManager entries are listed so the test can tell removing the first match
            // (version 2.0) from removing every match; the 3.0 line must remain.
            Install($"{Other} {{00000000-0000-0000-0000-000000000001}} 1.0", $"{JobManager} {{00000000-0000-0000-0000-000000000002}} 2.0", $"{JobManager} {{00000000-0000-0000-0000-000000000003}} 3.0");

            Host host = Host.Run(CustomActions.UninstallJobManagerApp);

            Assert.Equal(ActionResult.Success, host.Result);
            Assert.Equal(new[] { $"{Other} {{00000000-0000-0000-0000-000000000001}} 1.0", $"{JobManager} {{00000000-0000-0000-0000-000000000003}} 3.0" }, File.ReadAllLines(products));
            Assert.Contains("UNINSTALLED", host.Log);
        }

        [Fact]
        public void UninstallObsoleteHAModules_RemovesBothModules_AndSucceedsWithNoneInstalled()
        {
            // These lines separate fields with commas instead of spaces, so the lookup must accept
            // that separator too.
            Install($"{HArbiter},{{00000000-0000-0000-0000-000000000004}},1.0", $"{Other},{{00000000-0000-0000-0000-000000000005}},1.0", $"{HaClientModule},{{00000000-0000-0000-0000-000000000006}},1.0");

            Assert.Equal(ActionResult.Success, Host.Run(CustomActions.UninstallObsoleteHAModules).Result);
            Assert.Equal(new[] { $"{Other},{{00000000-0000-0000-0000-000000000005}},1.0" }, File.ReadAllLines(products));

            // On the second run neither module is present; the action still returns Success and
            // logs NOT FOUND for the missing product.
            Host host = Host.Run(CustomActions.UninstallObsoleteHAModules);
            Assert.Equal(ActionResult.Success, host.Result);
            Assert.Contains("'Surveillance HArbiter' NOT FOUND", host.Log);
        }
    }
}
