using System;
using System.Text;
using Microsoft.Deployment.WindowsInstaller;

namespace InstallCustomActions.ActionsImpl
{
    /// <summary>
    /// Builds list box data for the VMS profile choice and invokes the installer action that fills
    /// the list box.
    /// </summary>
    public static class PopulateVMSProfilesAction
    {
        private const string PROP_AI_LISTBOX_DATA = "AI_LISTBOX_DATA";
        private const string POPULATE_VMS_PROFILES_LIST_BOX_ACTION = "populate_vms_profiles_list_box";
        private const string SEPARATOR_1 = "#";
        private const string SEPARATOR_2 = "|";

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

                StringBuilder sb = new StringBuilder();

                // Add the label
                sb.Append("VMS_PROFILE" + SEPARATOR_1 + "1" + SEPARATOR_1 + "1"); // Label: VMS_PROFILE, width 1 , height: 1

                if (bundleType == "bridge" || bundleType == "dashboard")
                {
                    // Example entry: "|Default#Other..." stores "Default" as VMS_PROFILE and shows
                    // "Other...".
                    sb.Append(SEPARATOR_2 + "Default" + SEPARATOR_1 + "Other..."); // 'Other' must be first, as it will be the default selected option in the combobox
                    sb.Append(SEPARATOR_2 + "Alnet" + SEPARATOR_1 + "ALNET SYSTEMS - NetStation");
                    sb.Append(SEPARATOR_2 + "AvigilonControlCenter" + SEPARATOR_1 + "Avigilon - Control Center");
                    sb.Append(SEPARATOR_2 + "AxisCameraStation" + SEPARATOR_1 + "AXIS - Camera Station");
                    sb.Append(SEPARATOR_2 + "Digifort" + SEPARATOR_1 + "Digifort VMS");
                    sb.Append(SEPARATOR_2 + "DigitalWatchdogDWSpectrum" + SEPARATOR_1 + "Digital Watchdog - Spectrum");
                    sb.Append(SEPARATOR_2 + "ExacqVision" + SEPARATOR_1 + "Exacq Technologies - exacqVision");
                    sb.Append(SEPARATOR_2 + "GenetecOmnicast" + SEPARATOR_1 + "Genetec - Security Center Omnicast");
                    sb.Append(SEPARATOR_2 + "HanwhaBLAZE" + SEPARATOR_1 + "Hanwha - BLAZE");
                    sb.Append(SEPARATOR_2 + "HanwhaWisenetWAVE" + SEPARATOR_1 + "Hanwha - Wisenet WAVE");
                    sb.Append(SEPARATOR_2 + "HoneywellMAXPRO" + SEPARATOR_1 + "Honeywell - MAXPRO");
                    sb.Append(SEPARATOR_2 + "Identiv" + SEPARATOR_1 + "Identiv - Velocity Vision");
                    sb.Append(SEPARATOR_2 + "IndigoVisionControlCenter" + SEPARATOR_1 + "Indigo Vision - Control Center");
                    sb.Append(SEPARATOR_2 + "IPconfigureOrchidCore" + SEPARATOR_1 + "IPConfigure - Orchid Core");
                    sb.Append(SEPARATOR_2 + "PanasonicVideoInsight" + SEPARATOR_1 + "i-Pro - Video Insight");
                    sb.Append(SEPARATOR_2 + "LensecPerspective" + SEPARATOR_1 + "Lensec - Perspective VMS");
                    sb.Append(SEPARATOR_2 + "Milestone" + SEPARATOR_1 + "Milestone - XProtect");
                    sb.Append(SEPARATOR_2 + "Mobotix" + SEPARATOR_1 + "Mobotix - MOBOTIX HUB");
                    sb.Append(SEPARATOR_2 + "NetworkOptixNxWitness" + SEPARATOR_1 + "Network Optix - NX Witness");
                    sb.Append(SEPARATOR_2 + "OpenEye" + SEPARATOR_1 + "OpenEye VMS");
                    sb.Append(SEPARATOR_2 + "QognifyCayuga" + SEPARATOR_1 + "Qognify - VMS");
                    sb.Append(SEPARATOR_2 + "SalientCompleteView" + SEPARATOR_1 + "Salient Systems - CompleteView");
                    sb.Append(SEPARATOR_2 + "SenstarSymphony" + SEPARATOR_1 + "Senstar - Symphony");
                    sb.Append(SEPARATOR_2 + "Siemens" + SEPARATOR_1 + "Siemens - Siveillance");
                    sb.Append(SEPARATOR_2 + "Verint" + SEPARATOR_1 + "Verint VMS");
                    sb.Append(SEPARATOR_2 + "Valerus" + SEPARATOR_1 + "Vicon - Valerus VMS");
                    sb.Append(SEPARATOR_2 + "VivotekVast2" + SEPARATOR_1 + "VIVOTEK - VAST 2");
                    sb.Append(SEPARATOR_2 + "VivotekVastSecurityStation" + SEPARATOR_1 + "VIVOTEK - VAST Security Station (VSS)");
                }
                else if (bundleType == "ha")
                {
                    // The ha bundle offers only the four systems that have HA components; the
                    // order here sets the displayed order.
                    sb.Append(SEPARATOR_2 + "Milestone" + SEPARATOR_1 + "Milestone - XProtect");
                    sb.Append(SEPARATOR_2 + "Identiv" + SEPARATOR_1 + "Identiv - Velocity Vision");
                    sb.Append(SEPARATOR_2 + "Mobotix" + SEPARATOR_1 + "Mobotix - MOBOTIX HUB");
                    sb.Append(SEPARATOR_2 + "Siemens" + SEPARATOR_1 + "Siemens - Siveillance");
                }

                // The data must be stored before DoAction, because the invoked action reads
                // AI_LISTBOX_DATA.
                session[PROP_AI_LISTBOX_DATA] = sb.ToString();

                session.Log("InstallCustomActions.ActionsImpl.PopulateVMSProfilesAction.Execute() -> Invoke '" + POPULATE_VMS_PROFILES_LIST_BOX_ACTION + "' installer action...");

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
