/*
 * Holds the shared string constants used by the custom actions: installer property names read
 * through the session indexer, values those properties may hold, VMS profile names, Windows
 * service names and a registry value name. Every member is a compile-time const, so its value is
 * copied into the calling code when that code is built.
 */
namespace InstallCustomActions.Common
{
	public static class Constants
	{
		#region MSI install properties constants
		// common MSI install properties
		public const string PROP_TT_VENDOR = "TT_VENDOR";
		/// <summary>
		/// Manufacturer is a standard Windows Installer property. The all-uppercase names around it
		/// are public properties, since Windows Installer treats all-uppercase property names as
		/// public.
		/// </summary>
		public const string PROP_MANUFACTURER = "Manufacturer";
		public const string PROP_TT_VENDOR_BRIDGE = "TT_VENDOR_BRIDGE";
		/// <summary>
		/// Its value is written to the registry by SetVmsProfileRegistryAction unless it is blank
		/// or the placeholder.
		/// </summary>
		public const string PROP_VMS_PROFILE = "VMS_PROFILE";
		public const string PROP_APPDIR = "APPDIR";
		/// <summary>
		/// Read together with TT_VENDOR and TT_MODULE_NAME by SetHAPluginsAction and
		/// SetServiceStopTimeoutAction to build the module settings key path.
		/// </summary>
		public const string PROP_TT_PRODUCT_NAME_LOW = "TT_PRODUCT_NAME_LOW";
		public const string PROP_TT_MODULE_NAME = "TT_MODULE_NAME";
		public const string PROP_BUNDLE_TYPE = "BUNDLE_TYPE";
		public const string PROP_TT_PRODUCT_VERSION_MAJOR = "TT_PRODUCT_VERSION_MAJOR";
		public const string PROP_TT_PRODUCT_VERSION_MINOR = "TT_PRODUCT_VERSION_MINOR";
		#endregion

		#region MSI install values constants
		// common MSI install values
		public const string SET_BY_CBS_VALUE = "set_by_cbs";
		/// <summary>
		/// SET_BY_CBS_VALUE, above, is the placeholder that SetVmsProfileRegistryAction treats like
		/// an empty VMS_PROFILE. C# string comparison with == is ordinal and case-sensitive.
		/// </summary>
		public const string YES_VALUE = "yes";
		/// <summary>
		/// Values for the BUNDLE_TYPE property named above, all in lower case.
		/// </summary>
		public const string BUNDLE_TYPE_BRIDGE = "bridge";
		public const string BUNDLE_TYPE_HA = "ha";
		public const string BUNDLE_TYPE_DASHBOARD = "dashboard";
		#endregion

		#region VMS profile constants
		/// <summary>
		/// Profile names for the VMS_PROFILE property. SetVmsProfileRegistryAction writes whatever
		/// string that property holds and does not check it against these constants.
		/// </summary>
		public const string VMS_PROFILE_DEFAULT = "Default";
		/// <summary>
		/// The first four profiles share vendors with the four Recording Server service names that
		/// SetRecordingServerAutomaticStartTypeAction searches for.
		/// </summary>
		public const string VMS_PROFILE_MILESTONE = "Milestone";
		public const string VMS_PROFILE_IDENTIV = "Identiv";
		public const string VMS_PROFILE_MOBOTIX = "Mobotix";
		public const string VMS_PROFILE_SIEMENS = "Siemens";
		public const string VMS_PROFILE_ALNET = "Alnet";
		public const string VMS_PROFILE_AVIGILON_CONTROL_CENTER = "AvigilonControlCenter";
		public const string VMS_PROFILE_AXIS_CAMERA_STATION = "AxisCameraStation";
		public const string VMS_PROFILE_DIGIFORT = "Digifort";
		public const string VMS_PROFILE_DIGITAL_WATCHDOG_DW_SPECTRUM = "DigitalWatchdogDWSpectrum";
		public const string VMS_PROFILE_EXACQ_VISION = "ExacqVision";
		public const string VMS_PROFILE_FLIR = "FLIR";
		public const string VMS_PROFILE_GENETEC_OMNICAST = "GenetecOmnicast";
		public const string VMS_PROFILE_HANWHA_BLAZE = "HanwhaBLAZE";
		public const string VMS_PROFILE_HANWHA_WISENET_WAVE = "HanwhaWisenetWAVE";
		public const string VMS_PROFILE_HONEYWELL_MAXPRO = "HoneywellMAXPRO";
		public const string VMS_PROFILE_INDIGO_VISION_CONTROL_CENTER = "IndigoVisionControlCenter";
		public const string VMS_PROFILE_IP_CONFIGURE_ORCHID_CORE = "IPconfigureOrchidCore";
		public const string VMS_PROFILE_LENSEC_PERSPECTIVE = "LensecPerspective";
		public const string VMS_PROFILE_NETWORK_OPTIX_NX_WITNESS = "NetworkOptixNxWitness";
		public const string VMS_PROFILE_OPEN_EYE = "OpenEye";
		public const string VMS_PROFILE_PANASONIC_VIDEO_INSIGHT = "PanasonicVideoInsight";
		public const string VMS_PROFILE_QOGNIFY_CAYUGA = "QognifyCayuga";
		public const string VMS_PROFILE_SALIENT_COMPLETE_VIEW = "SalientCompleteView";
		public const string VMS_PROFILE_SENSTAR_SYMPHONY = "SenstarSymphony";
		public const string VMS_PROFILE_VALERUS = "Valerus";
		public const string VMS_PROFILE_VIVOTEK_VAST_2 = "VivotekVast2";
		public const string VMS_PROFILE_VIVOTEK_VAST_SECURITY_STATION = "VivotekVastSecurityStation";
		public const string VMS_PROFILE_VERINT = "Verint";
		#endregion

		#region VMS service names constants
		// Milestone XProtect service names
		public const string MANAGEMENT_SERVER_NAME_MILESTONE = "Milestone XProtect Management Server";
		// Identiv Velocity Vision service names
		public const string MANAGEMENT_SERVER_NAME_IDENTIV = "Identiv Velocity Vision Management Server";
		// MOBOTIX HUB service names
		public const string MANAGEMENT_SERVER_NAME_MOBOTIX = "MOBOTIX HUB Management Server";
		// Siemens Siveillance VMS service names
		public const string MANAGEMENT_SERVER_NAME_SIEMENS = "Siemens Siveillance VMS Management Server";
		// Milestone XProtect service names
		public const string RECORDING_SERVER_NAME_MILESTONE = "Milestone XProtect Recording Server";
		// Identiv Velocity Vision service names
		public const string RECORDING_SERVER_NAME_IDENTIV = "Identiv Velocity Vision Recording Server";
		// MOBOTIX HUB service names
		public const string RECORDING_SERVER_NAME_MOBOTIX = "MOBOTIX HUB Recording Server";
		// Siemens Siveillance VMS service names
		public const string RECORDING_SERVER_NAME_SIEMENS = "Siemens Siveillance VMS Recording Server";
		// Milestone XProtect service names
		public const string EVENT_SERVER_NAME_MILESTONE = "MilestoneEventServerService";
		// Identiv Velocity Vision service names
		public const string EVENT_SERVER_NAME_IDENTIV = "IdentivEventServerService";
		// MOBOTIX HUB service names
		public const string EVENT_SERVER_NAME_MOBOTIX = "MOBOTIXEventServerService";
		// Siemens Siveillance VMS service names
		public const string EVENT_SERVER_NAME_SIEMENS = "SiemensEventServerService";
		// common service names
		public const string HASVC_SERVICE_NAME = "hasvc";
		#endregion

		#region VMS properties names
		/// <summary>
		/// Equals the literal value name vms that SetVmsProfileRegistryAction writes. That action
		/// uses the string directly rather than this constant, so changing this constant does not
		/// change it.
		/// </summary>
		public const string REG_NAME_VMS = "vms";
		#endregion
	}
}
