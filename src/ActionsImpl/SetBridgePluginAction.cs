using System;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using InstallCustomActions.Common;

namespace InstallCustomActions.ActionsImpl
{
    // This class is used for default Bridge build. This is not used for Milestone XProtect, Identiv Velocity Vision, Mobotix Mobotix Hub nor Siemens Siveillance installer builds.
    public static class SetBridgePluginAction
    {
        public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.SetBridgePluginAction.Execute() -> SetBridgePluginAction install custom action started...");

                // Install plugin for selected VMS profile
                string vmsProfile = session["VMS_PROFILE"];

                // "set_by_cbs" or a blank value means no profile was chosen, so no plugin is
                // registered.
                if (vmsProfile == "set_by_cbs" || String.IsNullOrWhiteSpace(vmsProfile))
                {
                    session.Log($"InstallCustomActions.ActionsImpl.SetBridgePluginAction.Execute() -> Unknown or empty VMS profile: { vmsProfile } - EXIT.");
                    return ActionResult.NotExecuted;
                }

                string ttVendor = session["TT_VENDOR"];
                string ttProductNameLow = session["TT_PRODUCT_NAME_LOW"];

                string regPath = $"SOFTWARE\\{ ttVendor }\\{ ttProductNameLow }\\tiersvc\\settings";

                // Every profile without its own branch, including "Default", gets the default
                // plugin.
                string bridgePluginName = "tiersvc_default.dll"; 

                // "FLIR" is matched here even though the profile list offers no such entry.
                if (vmsProfile == "FLIR")
                {
                    bridgePluginName = "tiersvc_flir_stills.dll";
                }
                else if (vmsProfile == "Valerus")
                {
                    bridgePluginName = "tiersvc_valerus_stills.dll";
                }
                else if (vmsProfile == "AvigilonControlCenter")
                {
                    bridgePluginName = "tiersvc_avigilon.dll";
                }
                // Default Bridge has not default option for Milestone XProtect, Identiv Velocity Vision, Mobotix Mobotix Hub nor Siemens Siveillance (use specific Bridge DrpSw 'Do not install Default Program Hook')
                else if (   vmsProfile == "Milestone" 
                         || vmsProfile == "Identiv" 
                         || vmsProfile == "Mobotix" 
                         || vmsProfile == "Siemens"
                        )
                {
                    bridgePluginName = "tiersvc_msxp_stills.dll";
                }

                session.Log($"InstallCustomActions.ActionsImpl.SetBridgePluginAction.Execute() -> Bridge plugin: { bridgePluginName }, VMS: { vmsProfile }.");

                // Writes the chosen DLL name as the string value "plugins" under the tiersvc
                // settings key for the product.
                Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.String, regPath, "plugins", bridgePluginName, true);
            }
            catch (Exception ex)
            {
                session.Log($"InstallCustomActions.ActionsImpl.SetBridgePluginAction.Execute() -> Error occurred, exception message: { ex.Message }.");
                return ActionResult.Failure;
            }
            
            return ActionResult.Success;
        }
    }
}
