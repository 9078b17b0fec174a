/*
 * Builds the item list for the VMS profile list box and hands it to the installer. It encodes a
 * label header and one entry per VMS into the AI_LISTBOX_DATA property, then invokes the installer
 * action populate_vms_profiles_list_box, in that order. The bridge and dashboard bundles get the
 * full list, starting with a Default entry; the ha bundle gets only Milestone, Identiv, Mobotix
 * and Siemens. An unknown BUNDLE_TYPE returns NotExecuted without touching the property.
 */
using System;
using System.Text;
using Microsoft.Deployment.WindowsInstaller;

namespace InstallCustomActions.ActionsImpl
{
    public static class PopulateVMSProfilesAction
    {
        private const string PROP_AI_LISTBOX_DATA = "AI_LISTBOX_DATA";
        private const string POPULATE_VMS_PROFILES_LIST_BOX_ACTION = "populate_vms_profiles_list_box";
        /// <summary>
        /// Within an entry, # separates the stored value from its display text and | separates
        /// entries; neither character appears in any value or label below.
        /// </summary>
        private const string FIELD_SEPARATOR = "#";
        private const string ENTRY_SEPARATOR = "|";

        public static ActionResult Execute(Session session)
        {
            try
            {
                session.Log("InstallCustomActions.ActionsImpl.PopulateVMSProfilesAction.Execute() -> PopulateVMSProfilesAction install custom action started...");

                string bundleType = session["BUNDLE_TYPE"];

                if (bundleType != "bridge"
                    && bundleType != "ha"
                    && bundleType != "dashboard"
                    )
                {
                    session.Log($"InstallCustomActions.ActionsImpl.PopulateVMSProfilesAction.Execute() -> Unknown BUNDLE_TYPE: { bundleType } -> EXIT.");
                    return ActionResult.NotExecuted;
                }

                // For ha the finished string is VMS_PROFILE#1#1|Milestone#Milestone -
                // XProtect|Identiv#Identiv - Velocity Vision|Mobotix#Mobotix - MOBOTIX
                // HUB|Siemens#Siemens - Siveillance.
                StringBuilder sb = new StringBuilder();

                // Add the label
                sb.Append("VMS_PROFILE" + FIELD_SEPARATOR + "1" + FIELD_SEPARATOR + "1"); // Label: VMS_PROFILE, width 1 , height: 1

                // The left part of each entry is the stored value. Milestone, Identiv, Mobotix and
                // Siemens are the same strings ParseInstallComponentsParamsAction compares against
                // VMS_PROFILE to choose its 1-based component IDs.
                if (bundleType == "bridge" || bundleType == "dashboard")
                {
                    sb.Append(ENTRY_SEPARATOR + "Default" + FIELD_SEPARATOR + "Other..."); // 'Other' must be first, as it will be the default selected option in the combobox
                    sb.Append(ENTRY_SEPARATOR + "Alnet" + FIELD_SEPARATOR + "ALNET SYSTEMS - NetStation");
                    sb.Append(ENTRY_SEPARATOR + "AvigilonControlCenter" + FIELD_SEPARATOR + "Avigilon - Control Center");
                    sb.Append(ENTRY_SEPARATOR + "AxisCameraStation" + FIELD_SEPARATOR + "AXIS - Camera Station");
                    sb.Append(ENTRY_SEPARATOR + "Digifort" + FIELD_SEPARATOR + "Digifort VMS");
                    sb.Append(ENTRY_SEPARATOR + "DigitalWatchdogDWSpectrum" + FIELD_SEPARATOR + "Digital Watchdog - Spectrum");
                    sb.Append(ENTRY_SEPARATOR + "ExacqVision" + FIELD_SEPARATOR + "Exacq Technologies - exacqVision");
                    sb.Append(ENTRY_SEPARATOR + "GenetecOmnicast" + FIELD_SEPARATOR + "Genetec - Security Center Omnicast");
                    sb.Append(ENTRY_SEPARATOR + "HanwhaBLAZE" + FIELD_SEPARATOR + "Hanwha - BLAZE");
                    sb.Append(ENTRY_SEPARATOR + "HanwhaWisenetWAVE" + FIELD_SEPARATOR + "Hanwha - Wisenet WAVE");
                    sb.Append(ENTRY_SEPARATOR + "HoneywellMAXPRO" + FIELD_SEPARATOR + "Honeywell - MAXPRO");
                    sb.Append(ENTRY_SEPARATOR + "Identiv" + FIELD_SEPARATOR + "Identiv - Velocity Vision");
                    sb.Append(ENTRY_SEPARATOR + "IndigoVisionControlCenter" + FIELD_SEPARATOR + "Indigo Vision - Control Center");
                    sb.Append(ENTRY_SEPARATOR + "IPconfigureOrchidCore" + FIELD_SEPARATOR + "IPConfigure - Orchid Core");
                    sb.Append(ENTRY_SEPARATOR + "PanasonicVideoInsight" + FIELD_SEPARATOR + "i-Pro - Video Insight");
                    sb.Append(ENTRY_SEPARATOR + "LensecPerspective" + FIELD_SEPARATOR + "Lensec - Perspective VMS");
                    sb.Append(ENTRY_SEPARATOR + "Milestone" + FIELD_SEPARATOR + "Milestone - XProtect");
                    sb.Append(ENTRY_SEPARATOR + "Mobotix" + FIELD_SEPARATOR + "Mobotix - MOBOTIX HUB");
                    sb.Append(ENTRY_SEPARATOR + "NetworkOptixNxWitness" + FIELD_SEPARATOR + "Network Optix - NX Witness");
                    sb.Append(ENTRY_SEPARATOR + "OpenEye" + FIELD_SEPARATOR + "OpenEye VMS");
                    sb.Append(ENTRY_SEPARATOR + "QognifyCayuga" + FIELD_SEPARATOR + "Qognify - VMS");
                    sb.Append(ENTRY_SEPARATOR + "SalientCompleteView" + FIELD_SEPARATOR + "Salient Systems - CompleteView");
                    sb.Append(ENTRY_SEPARATOR + "SenstarSymphony" + FIELD_SEPARATOR + "Senstar - Symphony");
                    sb.Append(ENTRY_SEPARATOR + "Siemens" + FIELD_SEPARATOR + "Siemens - Siveillance");
                    sb.Append(ENTRY_SEPARATOR + "Verint" + FIELD_SEPARATOR + "Verint VMS");
                    sb.Append(ENTRY_SEPARATOR + "Valerus" + FIELD_SEPARATOR + "Vicon - Valerus VMS");
                    sb.Append(ENTRY_SEPARATOR + "VivotekVast2" + FIELD_SEPARATOR + "VIVOTEK - VAST 2");
                    sb.Append(ENTRY_SEPARATOR + "VivotekVastSecurityStation" + FIELD_SEPARATOR + "VIVOTEK - VAST Security Station (VSS)");
                }
                else if (bundleType == "ha")
                {
                    sb.Append(ENTRY_SEPARATOR + "Milestone" + FIELD_SEPARATOR + "Milestone - XProtect");
                    sb.Append(ENTRY_SEPARATOR + "Identiv" + FIELD_SEPARATOR + "Identiv - Velocity Vision");
                    sb.Append(ENTRY_SEPARATOR + "Mobotix" + FIELD_SEPARATOR + "Mobotix - MOBOTIX HUB");
                    sb.Append(ENTRY_SEPARATOR + "Siemens" + FIELD_SEPARATOR + "Siemens - Siveillance");
                }

                session[PROP_AI_LISTBOX_DATA] = sb.ToString();

                session.Log("InstallCustomActions.ActionsImpl.PopulateVMSProfilesAction.Execute() -> Invoke '" + POPULATE_VMS_PROFILES_LIST_BOX_ACTION + "' installer action...");

                // If the invoked action throws, the catch returns Failure even though
                // AI_LISTBOX_DATA is already set.
                session.DoAction(POPULATE_VMS_PROFILES_LIST_BOX_ACTION);
            }
            catch (Exception ex)
            {
                session.Log($"InstallCustomActions.ActionsImpl.PopulateVMSProfilesAction.Execute() -> Error occurred, exception message: { ex.Message }.");
                return ActionResult.Failure;
            }
            
            return ActionResult.Success;
        }
    }
}
