/*
 * Adds the "disable-source-icon" token to the "devopt" string value under
 * HKLM\SOFTWARE\{vendor}\{product}\tiersvc\settings in the 64-bit registry view, reading vendor
 * and product from the installer session properties TT_VENDOR and TT_PRODUCT_NAME_LOW. It writes
 * only when the tboxmaster or twsd service key exists and the settings key exists. If devopt is
 * present without the token, the token is put in front of it. If devopt is absent, it is created
 * holding just the token. An exception is logged and returned as Failure.
 */
using InstallCustomActions.Common;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using System;

namespace InstallCustomActions.ActionsImpl
{
    /// <summary>
    /// Disable the icon in TIA PORTAL for the source files legend.
    /// </summary>
    public static class DisableSourceIconAction
    {
        #region CONSTANT FIELDS
        /// <summary>
        /// Names of keys looked up under SYSTEM\CurrentControlSet\Services; finding either one is
        /// enough to go on.
        /// </summary>
        private const string TBOXMASTER_SERVICE = "tboxmaster";
        private const string TWSD_SERVICE = "twsd";

        /// <summary>
        /// The token is prepended to this value with a single space as separator.
        /// </summary>
        private const string REG_VALUE_DEVOPT = "devopt";
        private const string DISABLE_SOURCE_ICON_VALUE = "disable-source-icon";
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Returns Success even when nothing is written (no service key, no settings key, or token
        /// already present); only an exception yields Failure.
        /// </summary>
        public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.DisableSourceIconAction.Execute() -> DisableSourceIconAction install custom action started...");

                string vendor = session["TT_VENDOR"];
                string tt_product_name_low = session["TT_PRODUCT_NAME_LOW"];
                // Example: TT_VENDOR "V" and TT_PRODUCT_NAME_LOW "p" give
                // SOFTWARE\V\p\tiersvc\settings.
                string registry_subkey_tiersvc_settings = $"SOFTWARE\\{vendor}\\{tt_product_name_low}\\tiersvc\\settings";

                // The twsd key is tested only when the tboxmaster key is missing. Registry64
                // targets the native 64-bit view on a 64-bit system, even from a 32-bit process.
                if (Utils.TestRegistryKey(session, RegistryHive.LocalMachine, RegistryView.Registry64, $"SYSTEM\\CurrentControlSet\\Services\\{TBOXMASTER_SERVICE}") || Utils.TestRegistryKey(session, RegistryHive.LocalMachine, RegistryView.Registry64, $"SYSTEM\\CurrentControlSet\\Services\\{TWSD_SERVICE}"))
                {
                    session.Log($"InstallCustomActions.ActionsImpl.DisableSourceIconAction.Execute() -> Service found: {TBOXMASTER_SERVICE} or {TWSD_SERVICE}.");

                    // A missing settings key is only logged; the key is not created and nothing is
                    // written.
                    if (!Utils.TestRegistryKey(session, RegistryHive.LocalMachine, RegistryView.Registry64, registry_subkey_tiersvc_settings))
                    {
                        session.Log($"InstallCustomActions.ActionsImpl.DisableSourceIconAction.Execute() -> Path not found: 'HKLM:\\{registry_subkey_tiersvc_settings}'.");
                    }
                    else
                    {
                        session.Log($"InstallCustomActions.ActionsImpl.DisableSourceIconAction.Execute() -> Path found: 'HKLM:\\{registry_subkey_tiersvc_settings}'.");

                        // Check if the setting '{REG_VALUE_DEVOPT}' is already defined in the path...
                        object reg_value_devopt = Utils.GetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, registry_subkey_tiersvc_settings, REG_VALUE_DEVOPT);
                        // Any non-null result is treated as an existing value.
                        if (reg_value_devopt != null)
                        {
                            session.Log($"InstallCustomActions.ActionsImpl.DisableSourceIconAction.Execute() -> {REG_VALUE_DEVOPT} setting found: {reg_value_devopt}.");

                            string reg_value_devopt_value = reg_value_devopt.ToString();

                            // string.Contains is an ordinal, case-sensitive substring test, so
                            // "Disable-Source-Icon" does not count as present, while any longer
                            // token containing the text does.
                            if (!reg_value_devopt_value.Contains(DISABLE_SOURCE_ICON_VALUE))
                            {
                                session.Log($"InstallCustomActions.ActionsImpl.DisableSourceIconAction.Execute() -> Adding '{DISABLE_SOURCE_ICON_VALUE}' to {REG_VALUE_DEVOPT} setting.");

                                // Example: an existing "foo bar" becomes "disable-source-icon foo
                                // bar", stored as a string value whatever its former kind.
                                Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.String, registry_subkey_tiersvc_settings, REG_VALUE_DEVOPT, $"{DISABLE_SOURCE_ICON_VALUE} {reg_value_devopt_value}", true);
                            }
                        }
                        else
                        {
                            // The new value holds only the token, with no separator.
                            session.Log($"InstallCustomActions.ActionsImpl.DisableSourceIconAction.Execute() -> {REG_VALUE_DEVOPT} setting not found.");

                            // Create the '{REG_VALUE_DEVOPT}' setting in the path with the '{DISABLE_SOURCE_ICON_VALUE}' setting...
                            Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.String, registry_subkey_tiersvc_settings, REG_VALUE_DEVOPT, DISABLE_SOURCE_ICON_VALUE, true);
                        }
                    }
                }
                else
                {
                    session.Log($"InstallCustomActions.ActionsImpl.DisableSourceIconAction.Execute() -> Service not found: {TBOXMASTER_SERVICE} or {TWSD_SERVICE}.");
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and any value already written stays in place.
                session.Log($"InstallCustomActions.ActionsImpl.DisableSourceIconAction.Execute() -> Error occurred, exception message: {ex.Message}.");
                return ActionResult.Failure;
            }

            return ActionResult.Success;
        }
        #endregion
    }
}
