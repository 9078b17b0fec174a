/*
 * Windows Installer custom action that writes service settings into the 64-bit view of
 * HKEY_LOCAL_MACHINE, driven by installer session properties. Execute reads the properties,
 * optionally zeroes the fail-delete threshold, composes a user agent, then looks VMS_PROFILE up in
 * the static Settings table and writes that profile's name/value pairs under the vendor settings
 * key. Unconditional, offline-mode and profile-specific writes follow in that order. For the four
 * profiles that share a recorder config file, BuildRecorderConfigFullPath and
 * TrySetFailDeleteThreshold derive a threshold from that XML. Comparing the stored vms_type with
 * the requested profile decides whether profile values are overwritten.
 */
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace InstallCustomActions.ActionsImpl
{
	/// <summary>
	/// Holds no instance state. The only static state is the Settings table, which is built once
	/// when the type initializes and is only read afterwards. Every other member is a compile-time
	/// constant that the compiler inlines, so declaring the constants after or before Settings does
	/// not change the table's contents. Execute is the single entry point, and the two private
	/// helpers are called from it only on the recorder-config branch.
	/// </summary>
	public static class SetBridgeRegistrySettingsAction
	{
		/// <summary>
		/// The first three constants name installer session properties, not registry values.
		/// OFFLINE_PLAYER_MODE enables offline mode only when it equals "True" exactly, and
		/// DISABLE_FAIL_DELETE_THRESHOLD takes effect only when it equals "yes" exactly. Both
		/// checks use ordinal string equality, so "true" or "Yes" leave the feature off.
		/// USER_AGENT_STRING is the base text that Execute extends with a profile suffix and a
		/// version suffix.
		/// </summary>
		private const string PROP_USER_AGENT_STRING = "USER_AGENT_STRING";
		private const string PROP_OFFLINE_PLAYER_MODE = "OFFLINE_PLAYER_MODE";
		private const string PROP_DISABLE_FAIL_DELETE_THRESHOLD = "DISABLE_FAIL_DELETE_THRESHOLD";
		/// <summary>
		/// From here down the constants are registry value names written under the settings key.
		/// vms_type records the profile that was last applied. Execute reads it and compares it
		/// with VMS_PROFILE to decide whether profile values are overwritten. It writes vms_type
		/// back only when the profile is a key of Settings, so an unknown profile leaves the stored
		/// one untouched.
		/// </summary>
		private const string VMS_TYPE = "vms_type";
		/// <summary>
		/// The names from here through update_replica_attr_mode are the thirteen keys that every
		/// Settings entry carries, so any known profile writes all of them. Adding a name here has
		/// no effect until the name is also added to the dictionaries in Settings.
		/// </summary>
		private const string RECLAIM_SPACE_FILTER = "reclaim_space_filter";
		private const string ARCHIVE_FILTER = "archive_filter";
		private const string AUTO_RESTORE_FILTER = "auto_restore_filter";
		private const string ACTIVE_RESTORE_REHYDRATE = "active_restore_rehydrate";
		private const string CLOUD_DATA_PRESERVE_FS_PATH = "cloud_data_preserve_fs_path";
		private const string POLICY_MODIFIER_PROCESS_RECENT_FIRST = "policy_modifier_process_recent_first";
		private const string PROGRESSIVE_RESTORE_MODE = "progressive_restore_mode";
		private const string PROGRESSIVE_RESTORE_TIMEOUT = "progressive_restore_timeout";
		private const string RECLAIM_SPACE_VERIFY_REPLICA = "reclaim_space_verify_replica";
		private const string REPLICATE_PART_MIN_FILESIZE = "replicate_part_min_filesize";
		private const string REPLICATE_PART_SIZE = "replicate_part_size";
		private const string RESTORE_PART_SIZE = "restore_part_size";
		private const string UPDATE_REPLICA_ATTR_MODE = "update_replica_attr_mode";
		/// <summary>
		/// Execute writes this name from three places, in this order. First the profile loop writes
		/// it for the entries that list it. Then comes the unconditional write of 0, whose last
		/// argument is false. Finally, in offline mode, a write of 0 passes true. Moving any of
		/// these writes can change which value ends up stored.
		/// </summary>
		private const string REPLICATION_MODIFIED_TIME_THRESHOLD = "replication_modified_time_threshold";
		/// <summary>
		/// Listed by only one Settings entry, and no code path outside the profile loop writes it.
		/// </summary>
		private const string PARTIAL_WRITE_MODE = "partial_write_mode";
		/// <summary>
		/// These seven names, together with replication_modified_time_threshold above, are the
		/// eight extra keys. They appear only in the four Settings entries that also take the
		/// recorder-config branch in Execute.
		/// </summary>
		private const string WHITE_PROCESS_NAMES = "white_process_names";
		private const string ACTIVE_RESTORE_TIMEOUT = "active_restore_timeout";
		private const string CLOUD_DATA_FORMAT = "cloud_data_format";
		private const string STEP_READY_WAIT_TIME = "step_ready_wait_time";
		private const string REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY = "report_archive_tier_for_offline_files_only";
		private const string REPLICATE_PRIORITY_FILESIZE_THRESHOLD = "replicate_priority_filesize_threshold";
		private const string STEP_PROCESS_OFFLINE_FIRST = "step_process_offline_first";
		/// <summary>
		/// Not part of any profile. Execute writes 0 to it on every run that gets this far, with
		/// true as the last argument.
		/// </summary>
		private const string SOURCE_ICON_MODE = "source_icon_mode";
		/// <summary>
		/// Receives the composed user agent text. This class never reads it back. When
		/// USER_AGENT_STRING is empty or the placeholder, nothing writes it.
		/// </summary>
		private const string USER_AGENT = "user_agent";
		/// <summary>
		/// Read before it is written. An existing value whose text is "4" makes the write of 16
		/// pass true as its last argument. Any other stored value, or no value at all, passes
		/// false.
		/// </summary>
		private const string WORK_THREADS_COUNT = "work_threads_count";

		/// <summary>
		/// Written in one of two ways per run. Near the start of Execute it is set to 0 when
		/// DISABLE_FAIL_DELETE_THRESHOLD is "yes". Otherwise TrySetFailDeleteThreshold writes the
		/// derived value for the four recorder-config profiles when the hasvc service is absent.
		/// Both paths test the same flag, so they never both run.
		/// </summary>
		private const string FAIL_DELETE_THRESHOLD = "fail_delete_threshold";

		/// <summary>
		/// registry table 'SYSTEM\CurrentControlSet\Services\tierflt'
		/// </summary>
		private const string WEIRD_PROCESS_LIST = "WeirdProcessList";

		/// <summary>
		/// registry table 'SYSTEM\CurrentControlSet\Services\tierflt'
		/// </summary>
		private const string AUTO_SPARSE_PATTERN = "AutoSparsePattern";

		/// <summary>
		/// registry table 'SYSTEM\CurrentControlSet\Services\notifyflt2'
		/// </summary>
		private const string RENAME_MUST_SUCCEED = "RenameMustSucceed";

		/// <summary>
		/// fstrack_settings
		/// </summary>
		private const string USE_NOTIFYFLT = "use_notifyflt";

		/// <summary>
		/// fstrack_settings
		/// </summary>
		private const string CRAWL_PREFER_DEPTH = "crawl_prefer_depth";

		/// <summary>
		/// fstrack_settings
		/// </summary>
		private const string MAX_QUERY_EXECUTION_TIME = "max_query_execution_time_in_seconds";

		/// <summary>
		/// fstrack_settings
		/// </summary>
		private const string NO_CRAWL_ON_NEW_DIR = "no_crawl_on_new_dir";

		/// <summary>
		/// fstrack_settings
		/// </summary>
		private const string NOTIFICATIONS_MASK = "notifications_mask";

		#region Default

		/// <summary>
		/// The filter strings are written verbatim as string values. Nothing in this class parses
		/// or validates their token syntax, so a typo here reaches the registry unchanged.
		/// </summary>
		private const string DEFAULT_RECLAIM_SPACE_FILTER_VALUE = "!:exe:dll:sys:com:cpl:msi:ocx:";
		private const string DEFAULT_ARCHIVE_FILTER_VALUE = "!:ini:";
		private const string DEFAULT_AUTO_RESTORE_FILTER_VALUE = "";
		/// <summary>
		/// Numeric values for the "Default" entry. DEFAULT_ACTIVE_RESTORE_REHYDRATE is also used by
		/// the four recorder-config entries, and DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST by
		/// one later entry. Changing either of these therefore affects more than the default
		/// profile.
		/// </summary>
		private const int DEFAULT_ACTIVE_RESTORE_REHYDRATE = 0;
		private const int DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH = 1;
		private const int DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST = 0;
		private const int DEFAULT_PROGRESSIVE_RESTORE_MODE = 1;
		private const int DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT = 2000;
		private const int DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA = 0;
		/// <summary>
		/// Same number as the part-min-filesize constant used by the four recorder-config entries,
		/// but declared separately, so the two can be changed independently.
		/// </summary>
		private const int DEFAULT_REPLICATE_PART_MIN_FILESIZE = 1048576;
		private const int DEFAULT_REPLICATE_PART_SIZE = 0;
		private const int DEFAULT_RESTORE_PART_SIZE = 0;
		/// <summary>
		/// The only entry that uses this value is "Default". Every other entry takes
		/// VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE instead.
		/// </summary>
		private const int DEFAULT_UPDATE_REPLICA_ATTR_MODE = 2;

		#endregion

		#region Milestone

		// NOTE: DWORD values.
		private const int VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE = 2;
		/// <summary>
		/// Shared numeric values for the entries that follow the four recorder-config ones in
		/// Settings. The VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE value just above is used by all of
		/// those later entries except one, which writes a literal 0 in its place. The four
		/// recorder-config entries use DEFAULT_ACTIVE_RESTORE_REHYDRATE instead, but they do take
		/// the other VMS_DEFAULT_ values in this group.
		/// </summary>
		private const int VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH = 0;
		/// <summary>
		/// One later entry uses the DEFAULT_ value for this name instead, so this constant does not
		/// reach every non-default profile.
		/// </summary>
		private const int VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST = 1;
		/// <summary>
		/// One later entry writes the string "0" for progressive_restore_mode instead of this
		/// constant. All other non-default entries use it.
		/// </summary>
		private const int VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE = 1;
		private const int VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT = 2000;
		private const int VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA = 0;
		/// <summary>
		/// These two constants hold the same number. The four recorder-config entries do not use
		/// them and take their part sizes from the group below instead.
		/// </summary>
		private const int VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE = 67108864;
		private const int VMS_DEFAULT_REPLICATE_PART_SIZE = 67108864;
		private const int VMS_DEFAULT_RESTORE_PART_SIZE = 0;
		/// <summary>
		/// The four recorder-config entries use this value as well, so it applies to every entry
		/// except "Default".
		/// </summary>
		private const int VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE = 0;

		/// <summary>
		/// Filter strings and part sizes used only by the four recorder-config entries. All four
		/// point at these same constants, so one change here applies to all of them at once.
		/// </summary>
		private const string MILESTONE_RECLAIM_SPACE_FILTER_VALUE = ":blk:";
		private const string MILESTONE_ARCHIVE_FILTER_VALUE = ":blk:";
		private const string MILESTONE_AUTO_RESTORE_FILTER_VALUE = ":xml:idx:";
		private const int MILESTONE_REPLICATE_PART_MIN_FILESIZE = 1048576;
		private const int MILESTONE_REPLICATE_PART_SIZE = 18874368; // 18.8 MB
		private const int MILESTONE_RESTORE_PART_SIZE = 0;
		/// <summary>
		/// Stored as a single string value with ';' separators, ending in two separators. It goes
		/// through the profile loop with the settings key's String kind. By contrast,
		/// WeirdProcessList is written by Execute as a multi-string array.
		/// </summary>
		private const string WHITE_PROCESS_NAMES_VALUE = "VideoOS.Recorder.Service.exe;Client.exe;explorer.exe;Robocopy.exe;tierhttp.exe;tiersvc.exe;msxpsvc.exe;;";
		private const int ACTIVE_RESTORE_TIMEOUT_VALUE = 10;
		private const int CLOUD_DATA_FORMAT_VALUE = 0;
		private const int REPLICATION_MODIFIED_TIME_THRESHOLD_VALUE = 0;
		/// <summary>
		/// Also reused as the value of max_query_execution_time_in_seconds in the dictionary that
		/// Execute builds for fstrack_settings. Changing it therefore changes both settings.
		/// </summary>
		private const int STEP_READY_WAIT_TIME_VALUE = 30;
		private const int REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY_VALUE = 1;
		private const int REPLICATE_PRIORITY_FILESIZE_THRESHOLD_VALUE = 524288;
		private const int STEP_PROCESS_OFFLINE_FIRST_VALUE = 1;

		#endregion

		#region AvigilonControlCenter

		// NOTE: DWORD values.
		private const int AVIGILON_CONTROL_CENTER_REPLICATION_MODIFIED_TIME_THRESHOLD_VALUE = 7200;
		/// <summary>
		/// Used by only one Settings entry. That entry's replication_modified_time_threshold is
		/// written by the profile loop before Execute's unconditional write of 0, which passes
		/// false as its last argument. The outcome depends on those two writes keeping their order.
		/// </summary>
		private const int AVIGILON_CONTROL_CENTER_PARTIAL_WRITE_MODE_VALUE = 2;

		/// <summary>
		/// These strings reverse the pattern of the groups below: both the reclaim and archive
		/// strings start with '!', and the auto-restore string does not. Only the matching Settings
		/// entry reads them. For that profile, Execute also writes an AutoSparsePattern
		/// multi-string.
		/// </summary>
		private const string AVIGILON_CONTROL_CENTER_RECLAIM_SPACE_FILTER_VALUE = "!:bdb:log:bak:avdata:avconfig:";
		private const string AVIGILON_CONTROL_CENTER_ARCHIVE_FILTER_VALUE = "!:bdb:log:bak:avdata:avconfig:";
		private const string AVIGILON_CONTROL_CENTER_AUTO_RESTORE_FILTER_VALUE = ":bdb:log:bak:avdata:avconfig:";

		#endregion

		#region AxisCameraStation

		/// <summary>
		/// From here on, each group holds one token list used for both reclaim and archive, plus
		/// the same list prefixed with '!' for auto-restore. The Settings entry of the matching
		/// name reads each group.
		/// </summary>
		private const string AXIS_CAMERA_STATION_RECLAIM_SPACE_FILTER_VALUE = ":acsm:";
		private const string AXIS_CAMERA_STATION_ARCHIVE_FILTER_VALUE = ":acsm:";
		private const string AXIS_CAMERA_STATION_AUTO_RESTORE_FILTER_VALUE = "!:acsm:";

		#endregion

		#region Digifort

		private const string DIGIFORT_RECLAIM_SPACE_FILTER_VALUE = ":dar:";
		private const string DIGIFORT_ARCHIVE_FILTER_VALUE = ":dar:";
		private const string DIGIFORT_AUTO_RESTORE_FILTER_VALUE = "!:dar:";

		#endregion

		#region GenetecOmnicast

		private const string GENETEC_OMNICAST_RECLAIM_SPACE_FILTER_VALUE = ":g64:";
		private const string GENETEC_OMNICAST_ARCHIVE_FILTER_VALUE = ":g64:";
		private const string GENETEC_OMNICAST_AUTO_RESTORE_FILTER_VALUE = "!:g64:";

		#endregion

		#region IndigoVisionControlCenter

		private const string INDIGO_VISION_CONTROL_CENTER_RECLAIM_SPACE_FILTER_VALUE = ":vmf:";
		private const string INDIGO_VISION_CONTROL_CENTER_ARCHIVE_FILTER_VALUE = ":vmf:";
		private const string INDIGO_VISION_CONTROL_CENTER_AUTO_RESTORE_FILTER_VALUE = "!:vmf:";

		#endregion

		#region IPconfigureOrchidCore

		/// <summary>
		/// Read by three Settings entries, this group's own and two others, which list these
		/// constants rather than declaring their own.
		/// </summary>
		private const string IPCONFIGURE_ORCHID_CORE_RECLAIM_SPACE_FILTER_VALUE = ":mkv:";
		private const string IPCONFIGURE_ORCHID_CORE_ARCHIVE_FILTER_VALUE = ":mkv:";
		private const string IPCONFIGURE_ORCHID_CORE_AUTO_RESTORE_FILTER_VALUE = "!:mkv:";

		#endregion

		#region LensecPerspective

		private const string LENSEC_PERSPECTIVE_RECLAIM_SPACE_FILTER_VALUE = ":mp4:";
		private const string LENSEC_PERSPECTIVE_ARCHIVE_FILTER_VALUE = ":mp4:";
		private const string LENSEC_PERSPECTIVE_AUTO_RESTORE_FILTER_VALUE = "!:mp4:";

		#endregion

		#region NetworkWitnessOptixNx

		/// <summary>
		/// Same strings as the group just above, but declared separately, so either can change
		/// without affecting the other.
		/// </summary>
		private const string NETWORK_OPTIX_NX_WITNESS_RECLAIM_SPACE_FILTER_VALUE = ":mkv:";
		private const string NETWORK_OPTIX_NX_WITNESS_ARCHIVE_FILTER_VALUE = ":mkv:";
		private const string NETWORK_OPTIX_NX_WITNESS_AUTO_RESTORE_FILTER_VALUE = "!:mkv:";

		#endregion

		#region OpenEye

		private const string OPEN_EYE_RECLAIM_SPACE_FILTER_VALUE = ":omc:";
		private const string OPEN_EYE_ARCHIVE_FILTER_VALUE = ":omc:";
		private const string OPEN_EYE_AUTO_RESTORE_FILTER_VALUE = "!:omc:";

		#endregion

		#region Hanwha BLAZE

		/// <summary>
		/// Same strings as a later group's constants, declared separately. The two entries that use
		/// them can diverge by editing only one group.
		/// </summary>
		private const string HANWHA_BLAZE_RECLAIM_SPACE_FILTER_VALUE = ":dat:";
		private const string HANWHA_BLAZE_ARCHIVE_FILTER_VALUE = ":dat:";
		private const string HANWHA_BLAZE_AUTO_RESTORE_FILTER_VALUE = "!:dat:";

		#endregion

		#region HoneywellMaxPro

		private const string HONEYWELL_MAXPRO_RECLAIM_SPACE_FILTER_VALUE = "::";
		private const string HONEYWELL_MAXPRO_ARCHIVE_FILTER_VALUE = "::";
		private const string HONEYWELL_MAXPRO_AUTO_RESTORE_FILTER_VALUE = "!::";

		#endregion

		#region PanasonicVideoInsight

		private const string PANASONIC_VIDEO_INSIGHT_RECLAIM_SPACE_FILTER_VALUE = ":vida:avi:";
		private const string PANASONIC_VIDEO_INSIGHT_ARCHIVE_FILTER_VALUE = ":vida:avi:";
		private const string PANASONIC_VIDEO_INSIGHT_AUTO_RESTORE_FILTER_VALUE = "!:vida:avi:";

		#endregion

		#region QognifyCayuga

		private const string QOGNIFY_CAYUGA_RECLAIM_SPACE_FILTER_VALUE = ":bix:";
		private const string QOGNIFY_CAYUGA_ARCHIVE_FILTER_VALUE = ":bix:";
		private const string QOGNIFY_CAYUGA_AUTO_RESTORE_FILTER_VALUE = "!:bix:";

		#endregion

		#region SalientCompleteView

		/// <summary>
		/// Same strings as the last group in this list, declared separately.
		/// </summary>
		private const string SALIENT_COMPLETE_VIEW_RECLAIM_SPACE_FILTER_VALUE = ":avi:";
		private const string SALIENT_COMPLETE_VIEW_ARCHIVE_FILTER_VALUE = ":avi:";
		private const string SALIENT_COMPLETE_VIEW_AUTO_RESTORE_FILTER_VALUE = "!:avi:";

		#endregion

		#region VivotekVast2

		/// <summary>
		/// Read by two Settings entries, so a change here affects both profiles.
		/// </summary>
		private const string VIVOTEK_VAST2_RECLAIM_SPACE_FILTER_VALUE = ":3gp:";
		private const string VIVOTEK_VAST2_ARCHIVE_FILTER_VALUE = ":3gp:";
		private const string VIVOTEK_VAST2_AUTO_RESTORE_FILTER_VALUE = "!:3gp:";

		#endregion

		#region Alnet

		private const string ALNET_RECLAIM_SPACE_FILTER_VALUE = ":vsd:";
		private const string ALNET_ARCHIVE_FILTER_VALUE = ":vsd:";
		private const string ALNET_AUTO_RESTORE_FILTER_VALUE = "!:vsd:";

		#endregion

		#region SenstarSymphony

		private const string SENSTAR_SYMPHONY_RECLAIM_SPACE_FILTER_VALUE = ":dat:";
		private const string SENSTAR_SYMPHONY_ARCHIVE_FILTER_VALUE = ":dat:";
		private const string SENSTAR_SYMPHONY_AUTO_RESTORE_FILTER_VALUE = "!:dat:";

		#endregion

		#region ExacqVision

		private const string EXACQ_VISION_RECLAIM_SPACE_FILTER_VALUE = ":ps:";
		private const string EXACQ_VISION_ARCHIVE_FILTER_VALUE = ":ps:";
		private const string EXACQ_VISION_AUTO_RESTORE_FILTER_VALUE = "!:ps:";

		#endregion

		#region FLIR

		private const string FLIR_RECLAIM_SPACE_FILTER_VALUE = ":dvtel:";
		private const string FLIR_ARCHIVE_FILTER_VALUE = ":dvtel:";
		private const string FLIR_AUTO_RESTORE_FILTER_VALUE = "!:dvtel:";

		#endregion

		#region Valerus

		private const string VALERUS_RECLAIM_SPACE_FILTER_VALUE = ":vid:";
		private const string VALERUS_ARCHIVE_FILTER_VALUE = ":vid:";
		private const string VALERUS_AUTO_RESTORE_FILTER_VALUE = "!:vid:";

		#endregion

		#region Verint

		private const string VERINT_RECLAIM_SPACE_FILTER_VALUE = ":avi:";
		private const string VERINT_ARCHIVE_FILTER_VALUE = ":avi:";
		private const string VERINT_AUTO_RESTORE_FILTER_VALUE = "!:avi:";

		#endregion

		/// <summary>
		/// Runs the whole action inside one try block, in this order. It reads properties,
		/// optionally zeroes the fail-delete threshold, writes the user agent, and applies the
		/// profile table. It then makes the unconditional writes, the offline writes and the
		/// profile-specific writes. Later blocks write some names that earlier blocks already
		/// wrote, so their order matters. An exception from any step is logged and turned into
		/// ActionResult.Failure. Registry writes made before that point are not undone here.
		/// </summary>
		public static ActionResult Execute(Session session)
		{
			try
			{
				session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.Execute() -> {nameof(SetBridgeRegistrySettingsAction)} install custom action started...");
				string vendorName = session["TT_VENDOR"];
				string manufacturer = session["Manufacturer"];
				// VMS_PROFILE selects the Settings entry, drives the override decision, gates the
				// profile-specific blocks and feeds the user agent suffix. Every one of these uses
				// compares it as an exact, case-sensitive string.
				string vmsProfile = session["VMS_PROFILE"];
				string userAgentString = session[PROP_USER_AGENT_STRING];
				string offlinePlayerMode = session[PROP_OFFLINE_PLAYER_MODE];
				// The version parts are concatenated as raw text into the user agent. No numeric
				// parsing happens, so whatever the properties hold is copied through.
				string productVersionMajor = session["TT_PRODUCT_VERSION_MAJOR"];
				string productVersionMinor = session["TT_PRODUCT_VERSION_MINOR"];
				bool isOffline = offlinePlayerMode == "True";
				bool isDisableFailDeleteThreshold = session[PROP_DISABLE_FAIL_DELETE_THRESHOLD] == "yes";

				// NOTE:
				// The default and value set for 'fail_delete_threshold' is 2 coming from 'force_delete_limit_in_mb' in:
				// %ProgramData%\Milestone\XProtect Recording Server\RecorderConfig.xml
				// Only set 'fail_delete_threshold' when that's needed using the methodology describe below.

				// NOTE:
				// Service and registry keys.
				const string BRIDGE_SERVICE_FSTRACKER_REGKEY = @"SYSTEM\CurrentControlSet\Services\tierflt";
				// Both paths embed installer properties without validating them. TT_VENDOR and
				// Manufacturer must be set for the keys to take their expected form.
				string bridgeSettingsRegKey = $@"SOFTWARE\{vendorName}\tiger-bridge\tiersvc\settings";
				string manufacturerRegKey = $@"SOFTWARE\{manufacturer}";
				// Every write under the settings key uses the String kind, numbers included. Only
				// the multi-string writes and the notifyflt2 DWORD write pass a different kind.
				RegistryValueKind bridgeRegKeyType = RegistryValueKind.String;

				// Handle disabled fail delete threshold.
				if (isDisableFailDeleteThreshold)
				{
					session.Log("InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.Execute() -> Disable 'fail_delete_threshold' tiersvc setting as requested.");
					// Written with true before any profile logic runs, so it takes effect whatever
					// profile is chosen, including an unknown one.
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, FAIL_DELETE_THRESHOLD, 0, true);
				}

				// Handle VMS-specific configuration.
				object currentVmsType = Common.Utils.GetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeSettingsRegKey, VMS_TYPE);
				// True when no vms_type is stored yet or when it names a different profile. For
				// example, a stored "Default" with VMS_PROFILE "Default" gives false, so
				// reinstalling with the same profile passes false to the profile writes, while
				// switching profiles passes true. This must be computed before the profile block
				// writes vms_type, or it would always compare equal.
				bool forceRegistryValueOverride = currentVmsType == null || currentVmsType.ToString() != vmsProfile;

				// Get TigerBridge version for use with the User Agent string (if any).
				// NOTE: Empty + set_by_cbs values are considered NOT SET.
				if (!string.IsNullOrEmpty(userAgentString) && userAgentString != "set_by_cbs")
				{
					// Starts from VMS_PROFILE. When that is empty, whitespace or the placeholder
					// "set_by_cbs", the name comes from the "vms" value under the Manufacturer key
					// instead. A null read leaves the original text in place, and the check below
					// then skips the suffix.
					string vmsForUserAgent = vmsProfile;
					if (vmsForUserAgent == "set_by_cbs" || string.IsNullOrWhiteSpace(vmsForUserAgent))
					{
						object vmsValue = Common.Utils.GetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, manufacturerRegKey, "vms");
						session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.Execute() -> Populate VMS in user agent string: VMS profile not selected, try to obtain it from the registry, path: {manufacturerRegKey}, VMS: {vmsValue}.");
						if (vmsValue != null) vmsForUserAgent = vmsValue.ToString();
					}

					// Both the placeholder and "Default" are left out of the user agent, as is a
					// blank name. Only a real profile name adds a "-name" suffix.
					if (!string.IsNullOrWhiteSpace(vmsForUserAgent) && vmsForUserAgent != "set_by_cbs" && vmsForUserAgent != "Default")
					{
						userAgentString += "-" + vmsForUserAgent;
					}

					// The version suffix is always added. For example, USER_AGENT_STRING "Agent"
					// with profile "ExampleVms" and version properties "3" and "2" gives
					// "Agent-ExampleVms/3.2". With profile "Default" the result is "Agent/3.2".
					userAgentString += "/" + productVersionMajor + "." + productVersionMinor;
					// Passes true as the last argument, independent of forceRegistryValueOverride,
					// so the user agent is written on every run that has a usable base string.
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, USER_AGENT, userAgentString, true);
				}
				else
				{
					// No user_agent write happens on this path, so this action leaves any stored
					// value untouched.
					session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.Execute() -> User agent string is EMPTY or not set, user agent string: {userAgentString}.");
				}

				// Check the VMS settings.
				if (Settings.ContainsKey(vmsProfile))
				{
					// vms_type is written with the same override flag as the profile values, so it
					// stays in step with them.
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, VMS_TYPE, vmsProfile, forceRegistryValueOverride);
					// Each name appears once per entry, because the initializers would throw on a
					// duplicate key. That is why the unspecified enumeration order of the
					// dictionary does not change the final result.
					foreach (KeyValuePair<string, object> pair in Settings[vmsProfile])
					{
						Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, pair.Key, pair.Value, forceRegistryValueOverride);
					}
				}
				else
				{
					// The lookup uses the default comparer, which is case-sensitive. A profile
					// that differs only in case lands here, and the later == checks skip it as
					// well. A null profile makes ContainsKey throw ArgumentNullException, which
					// the outer catch turns into Failure.
					session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.Execute() -> Unknown VMS profile: {vmsProfile}. Will not set VMS specific Bridge settings.");
				}

				#region Always set

				// NOTE: Always set this directly (no need to force override either way).
				// Set 'source_icon_mode' always to: 0.
				Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, SOURCE_ICON_MODE, 0, true);

				// Get and evaluate work threads count.
				object workThreadsCount = Common.Utils.GetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeSettingsRegKey, WORK_THREADS_COUNT);
				// Set only by an existing value whose text is exactly "4". A stored 16, any other
				// number, or no value at all gives false.
				bool reapplyWorkThreadsCountRegKeyValue = workThreadsCount != null && workThreadsCount.ToString() == "4";

				// Set 'work_threads_count' always to: 0x10 (16).
				Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, WORK_THREADS_COUNT, 16, reapplyWorkThreadsCountRegKeyValue);

				// Set 'replication_modified_time_threshold' always to: 0 for both VMS and Default modes.
				Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, REPLICATION_MODIFIED_TIME_THRESHOLD, 0, false);

				#endregion

				#region Offline Player mode

				// Runs after the profile and unconditional writes, and every write in it passes
				// true. In offline mode, these values are written last for their names, including
				// replication_modified_time_threshold, which was written earlier with false.
				if (isOffline)
				{
					// The offline block sets seven names: five to 0, paused_mode to 88, and
					// rename_nt_ignored_path to the string "*". Apart from
					// replication_modified_time_threshold, these names appear nowhere else in this
					// class, so offline mode is the only path that writes them.
					session.Log("InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.Execute() -> Offline Player mode, set specific registry settings.");

					// NOTE: Always override the values, on purpose.
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, "async_explorer_rehydrate", 0, true);
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, "delete_file_replica", 0, true);
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, REPLICATION_MODIFIED_TIME_THRESHOLD, 0, true);
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, "reclaim_space", 0, true);
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, "archive", 0, true);
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, "paused_mode", 88, true);
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, "rename_nt_ignored_path", "*", true);
				}

				#endregion

				#region Milestone & Milestone OEMs specifics

				// NOTE:
				// For Identiv, Mobotix and Siemens:
				// ----------------------------------------------------
				// VMS Profile names are: Identiv, Mobotix, Siemens.
				// Locations are:
				// WSM 2019 R3 -
				//	Identiv - 2.4.3382.d68c8775 (Velocity 3.4 - Recording Server 3.0.2)
				//	Mobotix - 9.2.3382.d68c8775 (HUB 202109 R1 - Recording Server 9.2)
				//	Siemens - 2.4.4031.111776994 (Siveillance VMS 2021 R1 - Recording Server 21.1) 
				//	-> same parameters as Milestone (recording server build: "2019.4.3446").
				// ----------------------------------------------------
				if (vmsProfile == "Milestone" || vmsProfile == "Identiv" || vmsProfile == "Mobotix" || vmsProfile == "Siemens")
				{
					// The four profiles matched here are exactly the four cases of
					// BuildRecorderConfigFullPath. The path built below is therefore never the
					// empty fallback on this branch. Keep the condition and that switch in step.
					session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.Execute() -> VMS profile is '{vmsProfile}', set Milestone/Milestone OEM specific settings.");

					// When the flag is set, the 0 written near the start of Execute stays in
					// place, because this branch is the only other writer of
					// fail_delete_threshold.
					if (!isDisableFailDeleteThreshold)
					{
						// NOTE: Execute "fail_delete_threshold" only when "hasvc" service IS NOT present.
						if (!Common.Utils.CheckServicePresent("hasvc"))
						{
							// The path is built first. TrySetFailDeleteThreshold only reads from
							// it and falls back to 2 when the file does not exist.
							string recorderConfigFullPath = BuildRecorderConfigFullPath(session, vmsProfile);
							TrySetFailDeleteThreshold(session, bridgeSettingsRegKey, bridgeRegKeyType, recorderConfigFullPath);
						}
						else
						{
							session.Log("InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.Execute() -> 'hasvc' service found, will not set 'fail_delete_threshold' registry.");
						}
					}

					// NOTE: Set weird process list always for Milestone.
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.MultiString, BRIDGE_SERVICE_FSTRACKER_REGKEY, WEIRD_PROCESS_LIST, new[] { "VideoOS.Recorder.Service.exe" }, true); // Always set!

					// NOTE: Fix issue with ^$ReparsePointSharedMemoryData0^$.
					string notifyFlt2RegKey = @"SYSTEM\CurrentControlSet\Services\notifyflt2";
					// Unlike the writes under the settings key, this write uses the DWORD kind
					// with an int value, on a different service's key. It passes true, so it is
					// written whether or not the profile changed.
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.DWord, notifyFlt2RegKey, RENAME_MUST_SUCCEED, 1, true); // Always set!

					// Sibling of the settings key under the same vendor path, so it also depends
					// on TT_VENDOR being set.
					string fsTrackSettingsRegKey = $@"SOFTWARE\{vendorName}\tiger-bridge\tiersvc\fstrack_settings";
					// Mixes int and string values. Like the settings key, all of them are written
					// with the String kind chosen earlier.
					var fsTrackSettings = new Dictionary<string, object>()
					{
						{ USE_NOTIFYFLT, 1 },
						{ CRAWL_PREFER_DEPTH, 1 },
						{ MAX_QUERY_EXECUTION_TIME, STEP_READY_WAIT_TIME_VALUE },
						{ NO_CRAWL_ON_NEW_DIR, 1 },
						{ NOTIFICATIONS_MASK, "AEL" }
					};
					foreach (var pair in fsTrackSettings)
					{
						// Each fstrack_settings value is written with true, whether or not the
						// profile changed.
						Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, fsTrackSettingsRegKey, pair.Key, pair.Value, true);
					}
				}

				#endregion

				#region AvigilonControlCenter Specifics

				// NOTE:
				// Special registry values for AvigilonControlCenter.
				// VMS Profile name: AvigilonControlCenter
				// Example location: C:\ProgramData\Avigilon\Control Center Server\Settings\ACS4\FilePool.xml
				if (vmsProfile == "AvigilonControlCenter")
				{
					// Outside the profile loop, this is the only write that uses
					// forceRegistryValueOverride, so the sparse pattern is rewritten only on a
					// first install or a profile switch. It goes to the service key as a
					// one-element multi-string.
					Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, RegistryValueKind.MultiString, BRIDGE_SERVICE_FSTRACKER_REGKEY, AUTO_SPARSE_PATTERN, new[] { "*\\AvigilonData\\FilePool\\*" }, forceRegistryValueOverride);
				}

				#endregion
			}
			catch (Exception ex)
			{
				// Only the exception message is logged, not the stack trace. The failing step has
				// to be inferred from the log lines written before it.
				session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.Execute() -> Error occurred, exception message: {ex.Message}.");
				// Returned for any exception thrown in the try block, including those raised
				// inside Common.Utils calls and the final write in TrySetFailDeleteThreshold.
				return ActionResult.Failure;
			}

			// Reached only when every step above completed without throwing. An unknown profile or
			// a missing user agent still ends here as Success.
			return ActionResult.Success;
		}

		/// <summary>
		/// Maps one of four profile names to RecorderConfig.xml under the common application data
		/// folder. Any other name returns the empty string, for which File.Exists in
		/// TrySetFailDeleteThreshold reports false, so the caller then falls back to its default.
		/// </summary>
		private static string BuildRecorderConfigFullPath(Session session, string vmsProfile)
		{
			// CommonApplicationData is the machine-wide folder, not the installing user's profile,
			// so the path is the same whichever account runs the action.
			string programDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			const string fileName = "RecorderConfig.xml";
			string recorderConfigFullPath = "";

			// An exact, case-sensitive match on the four names that the caller has already
			// checked. A name added to only one of the two places either never reaches this switch
			// or falls through to the empty path.
			switch (vmsProfile)
			{
				case "Milestone":
					recorderConfigFullPath = Path.Combine(programDataFolderPath, "Milestone\\XProtect Recording Server", fileName);
					break;
				case "Identiv":
					recorderConfigFullPath = Path.Combine(programDataFolderPath, "Identiv\\Velocity Vision Recording Server", fileName);
					break;
				case "Mobotix":
					recorderConfigFullPath = Path.Combine(programDataFolderPath, "MOBOTIX\\HUB Recording Server", fileName);
					break;
				case "Siemens":
					recorderConfigFullPath = Path.Combine(programDataFolderPath, "Siemens\\Siveillance VMS Recording Server", fileName);
					break;
			}

			// The path is logged before it is returned, so an empty result is visible in the
			// install log.
			session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.BuildRecorderConfigFullPath() -> RecorderConfig.xml path: {recorderConfigFullPath}, VMS profile: {vmsProfile}.");
			return recorderConfigFullPath;
		}

		/// <summary>
		/// Derives fail_delete_threshold from force_delete_limit_in_mb in the recorder XML and
		/// always writes it, with true as the last argument. Any failure in the reading part falls
		/// back to 2 and still writes: a missing file, malformed XML, a missing element, or
		/// non-numeric or negative text. The final registry write sits outside the try, so an
		/// exception from it propagates to the catch in Execute.
		/// </summary>
		private static void TrySetFailDeleteThreshold(Session session, string bridgeSettingsRegKey, RegistryValueKind bridgeRegKeyType, string recorderConfigFullPath)
		{
			session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.TrySetFailDeleteThreshold() -> TrySetFailDeleteThreshold invoked, RecorderConfig.xml path: {recorderConfigFullPath}.");

			// Fallback value that is written whenever the XML yields no usable number.
			int defVal = 2;
			// Only the reading and parsing are inside the try. defVal is declared outside it, so
			// both the catch and the final write see its latest value.
			try
			{
				// NOTE:
				// Test if the file EXISTS, that do not generate an error.
				// If it does not exists the exception will not be generated and the code will set the default value, which is appropriate. 
				if (File.Exists(recorderConfigFullPath))
				{
					// force_delete_limit_in_mb
					// recorderconfig -> database -> database_server -> disk_usage_monitor -> force_delete_limit_in_mb -> [value]
					string parsedValue = XDocument.Parse(File.ReadAllText(recorderConfigFullPath)).Element("recorderconfig").Element("database").Element("database_server").Element("disk_usage_monitor").Element("force_delete_limit_in_mb").Value;

					// Because Element returns null, the element chain above throws
					// NullReferenceException when any element on the path is absent. Malformed XML
					// makes XDocument.Parse throw. Both cases reach the catch below with defVal
					// still at 2.
					int forceDeleteLimitInMb;
					// int.TryParse rejects decimals, empty text and values outside the Int32
					// range, for example "1.5" or "3000000000". Each of these leaves the default
					// of 2.
					if (int.TryParse(parsedValue, out forceDeleteLimitInMb))
					{
						// Zero is accepted: 0 MB gives Math.Ceiling(0) + 1 = 1.
						if (forceDeleteLimitInMb >= 0)
						{
							// Convert megabytes to gigabytes (rounded up), plus one.
							defVal = (int)Math.Ceiling(forceDeleteLimitInMb / 1024d) + 1;
							// Worked values: 2048 MB gives 2048/1024 = 2, ceiling 2, result 3.
							// 1500 MB gives about 1.46, ceiling 2, result 3. 1 MB gives ceiling 1,
							// result 2. The largest Int32 input gives 2097153, so the cast back to
							// int cannot overflow.
							session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.TrySetFailDeleteThreshold() -> 'force_delete_limit_in_mb' successfully parsed, value in MB: {forceDeleteLimitInMb}. '{FAIL_DELETE_THRESHOLD}' registry will be set to: {defVal}.");
						}
						else
						{
							// Negative numbers are logged and ignored, and the default of 2 is
							// written.
							session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.TrySetFailDeleteThreshold() -> 'force_delete_limit_in_mb' is less than 0, value: {forceDeleteLimitInMb}, will set default '{FAIL_DELETE_THRESHOLD}' value: {defVal}.");
						}
					}
					else
					{
						session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.TrySetFailDeleteThreshold() -> Failed to parse 'force_delete_limit_in_mb', will set default '{FAIL_DELETE_THRESHOLD}' value: {defVal}.");
					}
				}
				else
				{
					// Also covers the empty path returned for an unmatched profile, because
					// File.Exists reports false for it.
					session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.TrySetFailDeleteThreshold() -> RecorderConfig.xml file does not exist, will set default '{FAIL_DELETE_THRESHOLD}' value: {defVal}.");
				}
			}
			catch (Exception ex)
			{
				// Covers file read errors, malformed XML and a missing element on the path. The
				// message is logged on a separate line, without the exception type.
				session.Log($"InstallCustomActions.ActionsImpl.SetBridgeRegistrySettingsAction.TrySetFailDeleteThreshold() -> Error occurred, will set default '{FAIL_DELETE_THRESHOLD}' value: {defVal}.");
				session.Log("Exception message: " + ex.Message);
			}

			// Outside the try, so this write runs on every path through the method. An exception
			// from it goes to Execute, which turns it into Failure.
			Common.Utils.SetRegistryValue(session, RegistryHive.LocalMachine, RegistryView.Registry64, bridgeRegKeyType, bridgeSettingsRegKey, FAIL_DELETE_THRESHOLD, defVal, true);
		}

		#region Settings

		/// <summary>
		/// Profile table keyed by VMS_PROFILE. Each value maps registry names under the settings
		/// key to the value that Execute writes. Keys use the default case-sensitive comparer.
		/// Every entry carries the same thirteen core names; the four recorder-config entries add
		/// eight more, and one entry adds two. A duplicate key in any initializer would throw
		/// during type initialization. Most values are boxed ints, but one entry gives
		/// progressive_restore_mode as the string "0". All values go through the String value kind.
		/// </summary>
		private static IDictionary<string, IDictionary<string, object>> Settings = new Dictionary<string, IDictionary<string, object>>()
		{
			{
				"Default", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, DEFAULT_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, DEFAULT_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, DEFAULT_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"Milestone", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, MILESTONE_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, MILESTONE_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, MILESTONE_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, MILESTONE_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, MILESTONE_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, MILESTONE_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE },

					{ WHITE_PROCESS_NAMES, WHITE_PROCESS_NAMES_VALUE },
					{ ACTIVE_RESTORE_TIMEOUT, ACTIVE_RESTORE_TIMEOUT_VALUE },
					{ CLOUD_DATA_FORMAT, CLOUD_DATA_FORMAT_VALUE },
					{ REPLICATION_MODIFIED_TIME_THRESHOLD, REPLICATION_MODIFIED_TIME_THRESHOLD_VALUE },
					{ STEP_READY_WAIT_TIME, STEP_READY_WAIT_TIME_VALUE },
					{ REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY, REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY_VALUE },
					{ REPLICATE_PRIORITY_FILESIZE_THRESHOLD, REPLICATE_PRIORITY_FILESIZE_THRESHOLD_VALUE },
					{ STEP_PROCESS_OFFLINE_FIRST, STEP_PROCESS_OFFLINE_FIRST_VALUE }
				}
			},
			// NOTE:
			// Identiv VMS uses the same recording server build as Milestone, so it will have the same settings.
			{
				"Identiv", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, MILESTONE_RECLAIM_SPACE_FILTER_VALUE }, // Same as Milestone.
					{ ARCHIVE_FILTER, MILESTONE_ARCHIVE_FILTER_VALUE }, // Same as Milestone.
					{ AUTO_RESTORE_FILTER, MILESTONE_AUTO_RESTORE_FILTER_VALUE }, // Same as Milestone.

					{ ACTIVE_RESTORE_REHYDRATE, DEFAULT_ACTIVE_RESTORE_REHYDRATE }, // Same as Milestone.
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH }, // Same as Milestone.
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST }, // Same as Milestone.
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE }, // Same as Milestone.
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT }, // Same as Milestone.
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA }, // Same as Milestone.
					{ REPLICATE_PART_MIN_FILESIZE, MILESTONE_REPLICATE_PART_MIN_FILESIZE }, // Same as Milestone.
					{ REPLICATE_PART_SIZE, MILESTONE_REPLICATE_PART_SIZE }, // Same as Milestone.
					{ RESTORE_PART_SIZE, MILESTONE_RESTORE_PART_SIZE }, // Same as Milestone.
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }, // Same as Milestone.

					{ WHITE_PROCESS_NAMES, WHITE_PROCESS_NAMES_VALUE }, // Same as Milestone.
					{ ACTIVE_RESTORE_TIMEOUT, ACTIVE_RESTORE_TIMEOUT_VALUE }, // Same as Milestone.
					{ CLOUD_DATA_FORMAT, CLOUD_DATA_FORMAT_VALUE }, // Same as Milestone.
					{ REPLICATION_MODIFIED_TIME_THRESHOLD, REPLICATION_MODIFIED_TIME_THRESHOLD_VALUE }, // Same as Milestone.
					{ STEP_READY_WAIT_TIME, STEP_READY_WAIT_TIME_VALUE }, // Same as Milestone.
					{ REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY, REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY_VALUE }, // Same as Milestone.
					{ REPLICATE_PRIORITY_FILESIZE_THRESHOLD, REPLICATE_PRIORITY_FILESIZE_THRESHOLD_VALUE }, // Same as Milestone.
					{ STEP_PROCESS_OFFLINE_FIRST, STEP_PROCESS_OFFLINE_FIRST_VALUE } // Same as Milestone.
				}
			},
			// NOTE:
			// Mobotix VMS uses the same recording server build as Milestone, so it will have the same settings.
			{
				"Mobotix", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, MILESTONE_RECLAIM_SPACE_FILTER_VALUE }, // Same as Milestone.
					{ ARCHIVE_FILTER, MILESTONE_ARCHIVE_FILTER_VALUE }, // Same as Milestone.
					{ AUTO_RESTORE_FILTER, MILESTONE_AUTO_RESTORE_FILTER_VALUE }, // Same as Milestone.

					{ ACTIVE_RESTORE_REHYDRATE, DEFAULT_ACTIVE_RESTORE_REHYDRATE }, // Same as Milestone.
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH }, // Same as Milestone.
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST }, // Same as Milestone.
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE }, // Same as Milestone.
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT }, // Same as Milestone.
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA }, // Same as Milestone.
					{ REPLICATE_PART_MIN_FILESIZE, MILESTONE_REPLICATE_PART_MIN_FILESIZE }, // Same as Milestone.
					{ REPLICATE_PART_SIZE, MILESTONE_REPLICATE_PART_SIZE }, // Same as Milestone.
					{ RESTORE_PART_SIZE, MILESTONE_RESTORE_PART_SIZE }, // Same as Milestone.
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }, // Same as Milestone.

					{ WHITE_PROCESS_NAMES, WHITE_PROCESS_NAMES_VALUE }, // Same as Milestone.
					{ ACTIVE_RESTORE_TIMEOUT, ACTIVE_RESTORE_TIMEOUT_VALUE }, // Same as Milestone.
					{ CLOUD_DATA_FORMAT, CLOUD_DATA_FORMAT_VALUE }, // Same as Milestone.
					{ REPLICATION_MODIFIED_TIME_THRESHOLD, REPLICATION_MODIFIED_TIME_THRESHOLD_VALUE }, // Same as Milestone.
					{ STEP_READY_WAIT_TIME, STEP_READY_WAIT_TIME_VALUE }, // Same as Milestone.
					{ REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY, REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY_VALUE }, // Same as Milestone.
					{ REPLICATE_PRIORITY_FILESIZE_THRESHOLD, REPLICATE_PRIORITY_FILESIZE_THRESHOLD_VALUE }, // Same as Milestone.
					{ STEP_PROCESS_OFFLINE_FIRST, STEP_PROCESS_OFFLINE_FIRST_VALUE } // Same as Milestone.
				}
			},
			// NOTE:
			// Siemens VMS uses the same recording server build as Milestone, so it will have the same settings.
			{
				"Siemens", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, MILESTONE_RECLAIM_SPACE_FILTER_VALUE }, // Same as Milestone.
					{ ARCHIVE_FILTER, MILESTONE_ARCHIVE_FILTER_VALUE }, // Same as Milestone.
					{ AUTO_RESTORE_FILTER, MILESTONE_AUTO_RESTORE_FILTER_VALUE }, // Same as Milestone.

					{ ACTIVE_RESTORE_REHYDRATE, DEFAULT_ACTIVE_RESTORE_REHYDRATE }, // Same as Milestone.
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH }, // Same as Milestone.
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST }, // Same as Milestone.
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE }, // Same as Milestone.
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT }, // Same as Milestone.
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA }, // Same as Milestone.
					{ REPLICATE_PART_MIN_FILESIZE, MILESTONE_REPLICATE_PART_MIN_FILESIZE }, // Same as Milestone.
					{ REPLICATE_PART_SIZE, MILESTONE_REPLICATE_PART_SIZE }, // Same as Milestone.
					{ RESTORE_PART_SIZE, MILESTONE_RESTORE_PART_SIZE }, // Same as Milestone.
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }, // Same as Milestone.
					
					{ WHITE_PROCESS_NAMES, WHITE_PROCESS_NAMES_VALUE }, // Same as Milestone.
					{ ACTIVE_RESTORE_TIMEOUT, ACTIVE_RESTORE_TIMEOUT_VALUE }, // Same as Milestone.
					{ CLOUD_DATA_FORMAT, CLOUD_DATA_FORMAT_VALUE }, // Same as Milestone.
					{ REPLICATION_MODIFIED_TIME_THRESHOLD, REPLICATION_MODIFIED_TIME_THRESHOLD_VALUE }, // Same as Milestone.
					{ STEP_READY_WAIT_TIME, STEP_READY_WAIT_TIME_VALUE }, // Same as Milestone.
					{ REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY, REPORT_ARCHIVE_TIER_FOR_OFFLINE_FILES_ONLY_VALUE }, // Same as Milestone.
					{ REPLICATE_PRIORITY_FILESIZE_THRESHOLD, REPLICATE_PRIORITY_FILESIZE_THRESHOLD_VALUE }, // Same as Milestone.
					{ STEP_PROCESS_OFFLINE_FIRST, STEP_PROCESS_OFFLINE_FIRST_VALUE } // Same as Milestone.
				}
			},
			// NOTE:
			// New S3 certified VMS support list - begin.
			{
				"Alnet", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, ALNET_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, ALNET_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, ALNET_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				// NOTE:
				// The support guide has stated it as AvigilonControlCenter, that's why this name is used.
				"AvigilonControlCenter", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, AVIGILON_CONTROL_CENTER_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, AVIGILON_CONTROL_CENTER_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, AVIGILON_CONTROL_CENTER_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE },

					{ REPLICATION_MODIFIED_TIME_THRESHOLD, AVIGILON_CONTROL_CENTER_REPLICATION_MODIFIED_TIME_THRESHOLD_VALUE },
					{ PARTIAL_WRITE_MODE, AVIGILON_CONTROL_CENTER_PARTIAL_WRITE_MODE_VALUE }
				}
			},
			{
				"AxisCameraStation", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, AXIS_CAMERA_STATION_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, AXIS_CAMERA_STATION_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, AXIS_CAMERA_STATION_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"Digifort", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, DIGIFORT_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, DIGIFORT_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, DIGIFORT_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				// NOTE:
				// The support guide has stated it as 'DigitalWatchdogDWSpectrum', that's why this name is used.
				"DigitalWatchdogDWSpectrum", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, IPCONFIGURE_ORCHID_CORE_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, IPCONFIGURE_ORCHID_CORE_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, IPCONFIGURE_ORCHID_CORE_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"ExacqVision", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, EXACQ_VISION_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, EXACQ_VISION_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, EXACQ_VISION_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"FLIR", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, FLIR_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, FLIR_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, FLIR_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, 0 },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"GenetecOmnicast", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, GENETEC_OMNICAST_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, GENETEC_OMNICAST_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, GENETEC_OMNICAST_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"HanwhaBLAZE", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, HANWHA_BLAZE_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, HANWHA_BLAZE_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, HANWHA_BLAZE_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, "0" },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				// NOTE:
				// Hanwha Wisenet WAVE uses the same filter values as IPconfigureOrchidCore.
				"HanwhaWisenetWAVE", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, IPCONFIGURE_ORCHID_CORE_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, IPCONFIGURE_ORCHID_CORE_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, IPCONFIGURE_ORCHID_CORE_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"HoneywellMAXPRO", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, HONEYWELL_MAXPRO_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, HONEYWELL_MAXPRO_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, HONEYWELL_MAXPRO_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				// NOTE:
				// The support guide has stated it as IndigoVisionControlCenter, that's why this name is used.
				"IndigoVisionControlCenter", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, INDIGO_VISION_CONTROL_CENTER_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, INDIGO_VISION_CONTROL_CENTER_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, INDIGO_VISION_CONTROL_CENTER_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"IPconfigureOrchidCore", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, IPCONFIGURE_ORCHID_CORE_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, IPCONFIGURE_ORCHID_CORE_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, IPCONFIGURE_ORCHID_CORE_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"LensecPerspective", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, LENSEC_PERSPECTIVE_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, LENSEC_PERSPECTIVE_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, LENSEC_PERSPECTIVE_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"NetworkOptixNxWitness", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, NETWORK_OPTIX_NX_WITNESS_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, NETWORK_OPTIX_NX_WITNESS_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, NETWORK_OPTIX_NX_WITNESS_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"OpenEye", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, OPEN_EYE_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, OPEN_EYE_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, OPEN_EYE_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"PanasonicVideoInsight", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, PANASONIC_VIDEO_INSIGHT_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, PANASONIC_VIDEO_INSIGHT_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, PANASONIC_VIDEO_INSIGHT_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"QognifyCayuga", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, QOGNIFY_CAYUGA_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, QOGNIFY_CAYUGA_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, QOGNIFY_CAYUGA_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"SalientCompleteView", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, SALIENT_COMPLETE_VIEW_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, SALIENT_COMPLETE_VIEW_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, SALIENT_COMPLETE_VIEW_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"SenstarSymphony", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, SENSTAR_SYMPHONY_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, SENSTAR_SYMPHONY_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, SENSTAR_SYMPHONY_AUTO_RESTORE_FILTER_VALUE },
				
					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"VivotekVast2", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, VIVOTEK_VAST2_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, VIVOTEK_VAST2_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, VIVOTEK_VAST2_AUTO_RESTORE_FILTER_VALUE },
				
					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"VivotekVastSecurityStation", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, VIVOTEK_VAST2_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, VIVOTEK_VAST2_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, VIVOTEK_VAST2_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"Valerus", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, VALERUS_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, VALERUS_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, VALERUS_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			},
			{
				"Verint", new Dictionary<string, object>
				{
					{ RECLAIM_SPACE_FILTER, VERINT_RECLAIM_SPACE_FILTER_VALUE },
					{ ARCHIVE_FILTER, VERINT_ARCHIVE_FILTER_VALUE },
					{ AUTO_RESTORE_FILTER, VERINT_AUTO_RESTORE_FILTER_VALUE },

					{ ACTIVE_RESTORE_REHYDRATE, VMS_DEFAULT_ACTIVE_RESTORE_REHYDRATE },
					{ CLOUD_DATA_PRESERVE_FS_PATH, VMS_DEFAULT_CLOUD_DATA_PRESERVE_FS_PATH },
					{ POLICY_MODIFIER_PROCESS_RECENT_FIRST, VMS_DEFAULT_POLICY_MODIFIER_PROCESS_RECENT_FIRST },
					{ PROGRESSIVE_RESTORE_MODE, VMS_DEFAULT_PROGRESSIVE_RESTORE_MODE },
					{ PROGRESSIVE_RESTORE_TIMEOUT, VMS_DEFAULT_PROGRESSIVE_RESTORE_TIMEOUT },
					{ RECLAIM_SPACE_VERIFY_REPLICA, VMS_DEFAULT_RECLAIM_SPACE_VERIFY_REPLICA },
					{ REPLICATE_PART_MIN_FILESIZE, VMS_DEFAULT_REPLICATE_PART_MIN_FILESIZE },
					{ REPLICATE_PART_SIZE, VMS_DEFAULT_REPLICATE_PART_SIZE },
					{ RESTORE_PART_SIZE, VMS_DEFAULT_RESTORE_PART_SIZE },
					{ UPDATE_REPLICA_ATTR_MODE, VMS_DEFAULT_UPDATE_REPLICA_ATTR_MODE }
				}
			}
			// NOTE:
			// New S3 certified VMS support list - end.
		};

		#endregion
	}
}
