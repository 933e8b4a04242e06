-- language.sql: the text of language.db, WireScan's translated strings (read by
-- DbResourceManager in Program.cs). The build runs it through sqlite3 into obj/.../language.db
-- (target MakeLanguageDb in WireScan.csproj) and copies that file beside WireScan.exe.
--
-- version: one row. cultures: LCIDs the Language menu lists (9 = English).
-- strings: one text per key (name) and two-letter language; an empty text falls back to 'en',
-- a missing key shows as the key itself. Every key the built code asks for has an 'en' row,
-- including the keys it passes through variables (ResetMsgKey, OnSettingsWritten,
-- MiniView.AppendFailure, LpaSet trend titles).
-- In texts, '&' marks a menu access key and '&&' shows one '&'. The code appends to some texts
-- (' 1', ' (mm)', ': value', ' min < x < max'); 'image_Wire' is followed directly by the wire
-- number, hence its trailing space.

CREATE TABLE version (version TEXT NOT NULL);
CREATE TABLE cultures (lcid INTEGER PRIMARY KEY);
CREATE TABLE strings (name TEXT NOT NULL, language TEXT NOT NULL, text TEXT NOT NULL, PRIMARY KEY (name, language));

INSERT INTO version (version) VALUES ('1.0.0.0');
INSERT INTO cultures (lcid) VALUES (9);

BEGIN TRANSACTION;

-- Advanced wire settings
INSERT INTO strings (name, language, text) VALUES ('adv_Manual', 'en', 'Manual');
INSERT INTO strings (name, language, text) VALUES ('adv_MsgDefaults', 'en', 'Reset the advanced wire settings to their defaults?');
INSERT INTO strings (name, language, text) VALUES ('adv_MsgInvalidSealOrientation', 'en', 'Invalid seal orientation limit. Allowed range:');
INSERT INTO strings (name, language, text) VALUES ('adv_MsgInvalidVariationLimit', 'en', 'Invalid variation limit. Allowed range:');
INSERT INTO strings (name, language, text) VALUES ('adv_SealOrientation', 'en', 'Seal orientation limit');
INSERT INTO strings (name, language, text) VALUES ('adv_SealStripVariation', 'en', 'Seal/strip variation');
INSERT INTO strings (name, language, text) VALUES ('adv_SealVariationLimit', 'en', 'Seal variation limit');
INSERT INTO strings (name, language, text) VALUES ('adv_StripVariationLimit', 'en', 'Strip variation limit');
INSERT INTO strings (name, language, text) VALUES ('adv_VariationFilter', 'en', 'Variation filter');
INSERT INTO strings (name, language, text) VALUES ('adv_VariationLimit', 'en', 'Variation limit');

-- Background logger
INSERT INTO strings (name, language, text) VALUES ('BgL_Browse', 'en', 'Browse ...');
INSERT INTO strings (name, language, text) VALUES ('BgL_Close', 'en', 'Close');
INSERT INTO strings (name, language, text) VALUES ('BgL_Enabled', 'en', 'Enabled');
INSERT INTO strings (name, language, text) VALUES ('BgL_LogPath', 'en', 'Log path:');
INSERT INTO strings (name, language, text) VALUES ('BgL_Reuse', 'en', 'Reuse and cycle file');
INSERT INTO strings (name, language, text) VALUES ('BgL_Split', 'en', 'Split/cycle at');

-- Colour chooser
INSERT INTO strings (name, language, text) VALUES ('CC_Cancel', 'en', 'Cancel');
INSERT INTO strings (name, language, text) VALUES ('CC_Defaults', 'en', 'Defaults');
INSERT INTO strings (name, language, text) VALUES ('CC_ImageProperty', 'en', 'Image property');
INSERT INTO strings (name, language, text) VALUES ('CC_MsgDefaults', 'en', 'Reset all colors to their defaults?');
INSERT INTO strings (name, language, text) VALUES ('CC_Save', 'en', 'Save');
INSERT INTO strings (name, language, text) VALUES ('CC_Saved', 'en', 'The colors have been saved.');
INSERT INTO strings (name, language, text) VALUES ('CC_TrendProperty', 'en', 'Trend property');

-- CCD settings and auto step
INSERT INTO strings (name, language, text) VALUES ('CCD_AS_Automatic', 'en', 'Automatic');
INSERT INTO strings (name, language, text) VALUES ('CCD_AS_Cancel', 'en', 'Cancel');
INSERT INTO strings (name, language, text) VALUES ('CCD_AS_CoverCCD', 'en', 'Cover the CCD');
INSERT INTO strings (name, language, text) VALUES ('CCD_AS_Manual', 'en', 'Manual');
INSERT INTO strings (name, language, text) VALUES ('CCD_AS_RetrieveCCD', 'en', 'Retrieve CCD');
INSERT INTO strings (name, language, text) VALUES ('CCD_AS_SecondsToWait', 'en', 'Seconds to wait');
INSERT INTO strings (name, language, text) VALUES ('CCD_AS_UncoverCCD', 'en', 'Uncover the CCD');
INSERT INTO strings (name, language, text) VALUES ('CCD_AutoStepCCD', 'en', 'Auto Step CCD');
INSERT INTO strings (name, language, text) VALUES ('CCD_CCDThreshold', 'en', 'CCD threshold');
INSERT INTO strings (name, language, text) VALUES ('CCD_MsgDefaults', 'en', 'Reset the CCD settings to their defaults?');

-- Change password
INSERT INTO strings (name, language, text) VALUES ('CP_MsgPassMismatch', 'en', 'The new password entries do not match.');
INSERT INTO strings (name, language, text) VALUES ('CP_MsgWrongPassword', 'en', 'The current password is wrong.');
INSERT INTO strings (name, language, text) VALUES ('CP_OK', 'en', 'OK');

-- Dialog titles and buttons
INSERT INTO strings (name, language, text) VALUES ('dialog_AdvancedWireSettings', 'en', 'Advanced Wire Settings');
INSERT INTO strings (name, language, text) VALUES ('dialog_Apply', 'en', 'Apply');
INSERT INTO strings (name, language, text) VALUES ('dialog_Cancel', 'en', 'Cancel');
INSERT INTO strings (name, language, text) VALUES ('dialog_CCDSettings', 'en', 'CCD Settings');
INSERT INTO strings (name, language, text) VALUES ('dialog_ColorEditor', 'en', 'Color Editor');
INSERT INTO strings (name, language, text) VALUES ('dialog_Defaults', 'en', 'Defaults');
INSERT INTO strings (name, language, text) VALUES ('dialog_InputSettings', 'en', 'Input Settings');
INSERT INTO strings (name, language, text) VALUES ('dialog_InspectionRequirement', 'en', 'Inspection Requirement');
INSERT INTO strings (name, language, text) VALUES ('dialog_LearnSettings', 'en', 'Learn Settings');
INSERT INTO strings (name, language, text) VALUES ('dialog_Load', 'en', 'Load Presets...');
INSERT INTO strings (name, language, text) VALUES ('dialog_LogConfig', 'en', 'Logging Configuration');
INSERT INTO strings (name, language, text) VALUES ('dialog_LogExporter', 'en', 'Log Exporter');
INSERT INTO strings (name, language, text) VALUES ('dialog_LogViewer', 'en', 'Log Viewer');
INSERT INTO strings (name, language, text) VALUES ('dialog_MachineCapacity', 'en', 'Machine Capacity');
INSERT INTO strings (name, language, text) VALUES ('dialog_OutputSettings', 'en', 'Output Settings');
INSERT INTO strings (name, language, text) VALUES ('dialog_Tolerances', 'en', 'Tolerances');

-- Program (global) options
INSERT INTO strings (name, language, text) VALUES ('GO_Bar', 'en', 'Bar');
INSERT INTO strings (name, language, text) VALUES ('GO_FailCounters', 'en', 'Fail Counters');
INSERT INTO strings (name, language, text) VALUES ('GO_ImageSettings', 'en', 'Image Settings');
INSERT INTO strings (name, language, text) VALUES ('GO_Line', 'en', 'Line');
INSERT INTO strings (name, language, text) VALUES ('GO_LogCycle', 'en', 'Cycle');
INSERT INTO strings (name, language, text) VALUES ('GO_LogRegular', 'en', 'Regular');
INSERT INTO strings (name, language, text) VALUES ('GO_LogSplit', 'en', 'Split');
INSERT INTO strings (name, language, text) VALUES ('GO_LoggingOptions', 'en', 'Logging Options');
INSERT INTO strings (name, language, text) VALUES ('GO_Mirrored', 'en', 'Mirrored');
INSERT INTO strings (name, language, text) VALUES ('GO_NumericalDisplay', 'en', 'Numerical Display');
INSERT INTO strings (name, language, text) VALUES ('GO_ProductionCounters', 'en', 'Production Counters');
INSERT INTO strings (name, language, text) VALUES ('GO_ToleranceActual', 'en', 'Tolerance && Actual');
INSERT INTO strings (name, language, text) VALUES ('GO_ToleranceGraphType', 'en', 'Tolerance Graph Type');

-- Inspection requirement (analysis mode)
INSERT INTO strings (name, language, text) VALUES ('IR_MsgDefaults', 'en', 'Reset the inspection requirement to its default?');
INSERT INTO strings (name, language, text) VALUES ('IR_OverLength', 'en', 'Strip only');
INSERT INTO strings (name, language, text) VALUES ('IR_PartialStrip', 'en', 'Partial strip');
INSERT INTO strings (name, language, text) VALUES ('IR_SealOnly', 'en', 'Seal only');
INSERT INTO strings (name, language, text) VALUES ('IR_SealStrip', 'en', 'Seal and strip');

-- Input and output settings
INSERT INTO strings (name, language, text) VALUES ('IS_Active', 'en', 'Active');
INSERT INTO strings (name, language, text) VALUES ('IS_Both', 'en', 'Both');
INSERT INTO strings (name, language, text) VALUES ('IS_ChopperStation', 'en', 'Chopper Station');
INSERT INTO strings (name, language, text) VALUES ('IS_Delay', 'en', 'Delay');
INSERT INTO strings (name, language, text) VALUES ('IS_Disabled1stLearn', 'en', 'Disabled for 1st learn');
INSERT INTO strings (name, language, text) VALUES ('IS_DisabledAllLearn', 'en', 'Disabled for all learn');
INSERT INTO strings (name, language, text) VALUES ('IS_DontWaitOnOutput', 'en', 'Don''t Wait on Output');
INSERT INTO strings (name, language, text) VALUES ('IS_DoublesTimeout', 'en', 'Doubles Timeout');
INSERT INTO strings (name, language, text) VALUES ('IS_Duration', 'en', 'Duration');
INSERT INTO strings (name, language, text) VALUES ('IS_EnableOutputsOnLearn', 'en', 'Enabled during learn');
INSERT INTO strings (name, language, text) VALUES ('IS_ExtraOptions', 'en', 'Extra Options');
INSERT INTO strings (name, language, text) VALUES ('IS_FiringPulse', 'en', 'Firing Pulse');
INSERT INTO strings (name, language, text) VALUES ('IS_FiringPulseTimeout', 'en', 'Firing Pulse Timeout');
INSERT INTO strings (name, language, text) VALUES ('IS_High', 'en', 'High');
INSERT INTO strings (name, language, text) VALUES ('IS_Learn', 'en', 'Learn');
INSERT INTO strings (name, language, text) VALUES ('IS_LearnTimeout', 'en', 'Learn Timeout');
INSERT INTO strings (name, language, text) VALUES ('IS_Low', 'en', 'Low');
INSERT INTO strings (name, language, text) VALUES ('IS_MinSetupDuration', 'en', 'Minimum Setup Duration');
INSERT INTO strings (name, language, text) VALUES ('IS_Mode', 'en', 'Mode');
INSERT INTO strings (name, language, text) VALUES ('IS_MsgDefaults', 'en', 'Reset the output settings to their defaults?');
INSERT INTO strings (name, language, text) VALUES ('IS_MsgInputDefaults', 'en', 'Reset the input settings to their defaults?');
INSERT INTO strings (name, language, text) VALUES ('IS_MsgMultipleFP', 'en', 'You cannot have more than one input set to firing pulse');
INSERT INTO strings (name, language, text) VALUES ('IS_MsgMultipleLearn', 'en', 'You cannot have more than one input set to learn');
INSERT INTO strings (name, language, text) VALUES ('IS_MsgMultipleSetup', 'en', 'You cannot have more than one input set to setup');
INSERT INTO strings (name, language, text) VALUES ('IS_MsgOutputDefaults', 'en', 'Reset the output settings to their defaults?');
INSERT INTO strings (name, language, text) VALUES ('IS_Negative', 'en', 'Negative');
INSERT INTO strings (name, language, text) VALUES ('IS_NormallyClosed', 'en', 'Normally Closed');
INSERT INTO strings (name, language, text) VALUES ('IS_NormallyOpen', 'en', 'Normally Open');
INSERT INTO strings (name, language, text) VALUES ('IS_Output', 'en', 'Output');
INSERT INTO strings (name, language, text) VALUES ('IS_Positive', 'en', 'Positive');
INSERT INTO strings (name, language, text) VALUES ('IS_Setup', 'en', 'Setup');
INSERT INTO strings (name, language, text) VALUES ('IS_State', 'en', 'State');
INSERT INTO strings (name, language, text) VALUES ('IS_Wire', 'en', 'Wire');

-- Interface server
INSERT INTO strings (name, language, text) VALUES ('ISrv_BaudRate', 'en', 'Baud Rate:');
INSERT INTO strings (name, language, text) VALUES ('ISrv_ComPort', 'en', 'COM Port:');
INSERT INTO strings (name, language, text) VALUES ('ISrv_ConnectPrompt', 'en', 'Enable Connection Prompt');
INSERT INTO strings (name, language, text) VALUES ('ISrv_RetryCount', 'en', 'Retry Count:');
INSERT INTO strings (name, language, text) VALUES ('ISrv_RetryTimeout', 'en', 'Retry Timeout:');
INSERT INTO strings (name, language, text) VALUES ('ISrv_ServerDisabled', 'en', 'Server disabled');
INSERT INTO strings (name, language, text) VALUES ('ISrv_ServerEnabled', 'en', 'Server enabled');
INSERT INTO strings (name, language, text) VALUES ('ISrv_Start', 'en', 'Start');
INSERT INTO strings (name, language, text) VALUES ('ISrv_StatusOff', 'en', 'Not running');
INSERT INTO strings (name, language, text) VALUES ('ISrv_StatusOn', 'en', 'Running on');
INSERT INTO strings (name, language, text) VALUES ('ISrv_Stop', 'en', 'Stop');

-- Logging configuration
INSERT INTO strings (name, language, text) VALUES ('LC_Assignment', 'en', 'Machine Side Connected ID');
INSERT INTO strings (name, language, text) VALUES ('LC_AutoLogEnable', 'en', 'Enable Automatic Logging');
INSERT INTO strings (name, language, text) VALUES ('LC_Browse', 'en', 'Browse ...');
INSERT INTO strings (name, language, text) VALUES ('LC_Cancel', 'en', 'Cancel');
INSERT INTO strings (name, language, text) VALUES ('LC_DefaultPath', 'en', 'Save to this default location');
INSERT INTO strings (name, language, text) VALUES ('LC_MachName', 'en', 'Machine Name or ID');
INSERT INTO strings (name, language, text) VALUES ('LC_OK', 'en', 'OK');
INSERT INTO strings (name, language, text) VALUES ('LC_TimeEnd', 'en', 'End Time');
INSERT INTO strings (name, language, text) VALUES ('LC_TimeStart', 'en', 'Start Time');

-- Log exporter
INSERT INTO strings (name, language, text) VALUES ('LE_Browse', 'en', 'Browse');
INSERT INTO strings (name, language, text) VALUES ('LE_DestinationCsvFile', 'en', 'Destination CSV File:');
INSERT INTO strings (name, language, text) VALUES ('LE_Export', 'en', 'Export');
INSERT INTO strings (name, language, text) VALUES ('LE_SourceLogFile', 'en', 'Source Log File:');

-- Device state texts
INSERT INTO strings (name, language, text) VALUES ('LPA_Disabled', 'en', 'DISABLED');
INSERT INTO strings (name, language, text) VALUES ('LPA_Learning', 'en', 'Learning');
INSERT INTO strings (name, language, text) VALUES ('LPA_Missing', 'en', 'Missing');
INSERT INTO strings (name, language, text) VALUES ('LPA_Offline', 'en', 'Offline');
INSERT INTO strings (name, language, text) VALUES ('LPA_Wire', 'en', 'Wire');

-- Learn settings
INSERT INTO strings (name, language, text) VALUES ('LS_LearnCountBeforeFail', 'en', 'Learn Count Before Fail');
INSERT INTO strings (name, language, text) VALUES ('LS_MsgDefaults', 'en', 'Reset the learn settings to their defaults?');
INSERT INTO strings (name, language, text) VALUES ('LS_MsgFailLearnCountTooLow', 'en', 'The learn count before fail cannot be lower than the multiple learn count.');
INSERT INTO strings (name, language, text) VALUES ('LS_MultipleLearnCount', 'en', 'Multiple Learn Count');

-- Machine capacity
INSERT INTO strings (name, language, text) VALUES ('MC_Doubles', 'en', 'Doubles');
INSERT INTO strings (name, language, text) VALUES ('MC_MsgDefaults', 'en', 'Reset the machine capacity to its default?');
INSERT INTO strings (name, language, text) VALUES ('MC_Singles', 'en', 'Singles');

-- Profile loader
INSERT INTO strings (name, language, text) VALUES ('PL_AdvancedWireSettings', 'en', 'Advanced Wire Settings');
INSERT INTO strings (name, language, text) VALUES ('PL_Cancel', 'en', 'Cancel');
INSERT INTO strings (name, language, text) VALUES ('PL_CcdSettings', 'en', 'CCD Settings');
INSERT INTO strings (name, language, text) VALUES ('PL_Filename', 'en', 'File name');
INSERT INTO strings (name, language, text) VALUES ('PL_InputSettings', 'en', 'Input Settings');
INSERT INTO strings (name, language, text) VALUES ('PL_Learn', 'en', 'Learn');
INSERT INTO strings (name, language, text) VALUES ('PL_MachineApp', 'en', 'Machine Application');
INSERT INTO strings (name, language, text) VALUES ('PL_OutputSettings', 'en', 'Output Settings');
INSERT INTO strings (name, language, text) VALUES ('PL_Select', 'en', 'Select');
INSERT INTO strings (name, language, text) VALUES ('PL_Setup', 'en', 'Setup');
INSERT INTO strings (name, language, text) VALUES ('PL_Title', 'en', 'Load Profile');

-- Realtime tool
INSERT INTO strings (name, language, text) VALUES ('RT_Comment', 'en', 'Comment');
INSERT INTO strings (name, language, text) VALUES ('RT_Duration', 'en', 'Duration');
INSERT INTO strings (name, language, text) VALUES ('RT_Input1', 'en', 'Firing Pulse');
INSERT INTO strings (name, language, text) VALUES ('RT_Input2', 'en', 'Learn Input');
INSERT INTO strings (name, language, text) VALUES ('RT_MsgInvalidData', 'en', 'No valid realtime data was loaded.');
INSERT INTO strings (name, language, text) VALUES ('RT_MsgLoseChangesOnLoad', 'en', 'Loading replaces the current data. Continue?');
INSERT INTO strings (name, language, text) VALUES ('RT_MsgNoDataToSave', 'en', 'There is no data to save.');
INSERT INTO strings (name, language, text) VALUES ('RT_ShowAll', 'en', 'Show All');
INSERT INTO strings (name, language, text) VALUES ('RT_SignalDescriptions', 'en', 'Signal Descriptions');
INSERT INTO strings (name, language, text) VALUES ('RT_Start', 'en', 'Start');
INSERT INTO strings (name, language, text) VALUES ('RT_Stop', 'en', 'Stop');
INSERT INTO strings (name, language, text) VALUES ('RT_Title', 'en', 'Realtime');
INSERT INTO strings (name, language, text) VALUES ('RT_TriggerMode', 'en', 'Trigger Mode');
INSERT INTO strings (name, language, text) VALUES ('RT_Wire12', 'en', 'Wire 1 and/or 2');
INSERT INTO strings (name, language, text) VALUES ('RT_menuRealtime', 'en', 'Realtime');
INSERT INTO strings (name, language, text) VALUES ('RT_menuRealtimeClose', 'en', 'Close');
INSERT INTO strings (name, language, text) VALUES ('RT_menuRealtimeLoad', 'en', 'Load Data');
INSERT INTO strings (name, language, text) VALUES ('RT_menuRealtimeSave', 'en', 'Save Data');

-- Realtime CCD scope
INSERT INTO strings (name, language, text) VALUES ('SCM_BackToOnline', 'en', 'Back to Online');
INSERT INTO strings (name, language, text) VALUES ('SCM_Capture', 'en', 'Capture');
INSERT INTO strings (name, language, text) VALUES ('SCM_Collect', 'en', 'Collect');
INSERT INTO strings (name, language, text) VALUES ('SCM_Continous', 'en', 'Continuous');
INSERT INTO strings (name, language, text) VALUES ('SCM_HideGrid', 'en', 'Hide Grid');
INSERT INTO strings (name, language, text) VALUES ('SCM_Hold', 'en', 'Hold');
INSERT INTO strings (name, language, text) VALUES ('SCM_LoadSnapshotsFile', 'en', 'Load Snapshots File');
INSERT INTO strings (name, language, text) VALUES ('SCM_MsgInvalidFile', 'en', 'The file is not a valid CCD snapshots file.');
INSERT INTO strings (name, language, text) VALUES ('SCM_SamplesToCapture', 'en', 'Samples to capture');
INSERT INTO strings (name, language, text) VALUES ('SCM_ShowGrid', 'en', 'Show Grid');
INSERT INTO strings (name, language, text) VALUES ('SCM_Snapshot', 'en', 'Snapshot');
INSERT INTO strings (name, language, text) VALUES ('SCM_Stop', 'en', 'Stop');
INSERT INTO strings (name, language, text) VALUES ('SCM_Title', 'en', 'Realtime CCD');

-- Realtime setup (CCD range)
INSERT INTO strings (name, language, text) VALUES ('SU_Maximum', 'en', 'Maximum');
INSERT INTO strings (name, language, text) VALUES ('SU_Minimum', 'en', 'Minimum');
INSERT INTO strings (name, language, text) VALUES ('SU_MsgMaxTooSmall', 'en', 'The maximum must be greater than the minimum.');
INSERT INTO strings (name, language, text) VALUES ('SU_MsgMinTooBig', 'en', 'The minimum must be less than the maximum.');
INSERT INTO strings (name, language, text) VALUES ('SU_MsgSuccess', 'en', 'The CCD range has been set.');
INSERT INTO strings (name, language, text) VALUES ('SU_Set', 'en', 'Set');
INSERT INTO strings (name, language, text) VALUES ('SU_Title', 'en', 'Realtime Setup');

-- User manager
INSERT INTO strings (name, language, text) VALUES ('UM_Add', 'en', 'Add');
INSERT INTO strings (name, language, text) VALUES ('UM_Cancel', 'en', 'Cancel');
INSERT INTO strings (name, language, text) VALUES ('UM_Delete', 'en', 'Delete');
INSERT INTO strings (name, language, text) VALUES ('UM_Edit', 'en', 'Edit');
INSERT INTO strings (name, language, text) VALUES ('UM_MsgCannotDeleteUser', 'en', 'This user cannot be deleted.');
INSERT INTO strings (name, language, text) VALUES ('UM_MsgCannotEditSelf', 'en', 'You cannot edit the user you are signed in as.');
INSERT INTO strings (name, language, text) VALUES ('UM_MsgNoUserSelected', 'en', 'No user is selected.');
INSERT INTO strings (name, language, text) VALUES ('UM_MsgSureDeleteUser', 'en', 'Are you sure you want to delete this user?');
INSERT INTO strings (name, language, text) VALUES ('UM_MsgUserExists', 'en', 'A user with this name already exists.');
INSERT INTO strings (name, language, text) VALUES ('UM_Save', 'en', 'Save');
INSERT INTO strings (name, language, text) VALUES ('UM_Title', 'en', 'User Manager');

-- User editor
INSERT INTO strings (name, language, text) VALUES ('UE_Confirm', 'en', 'Confirm Password');
INSERT INTO strings (name, language, text) VALUES ('UE_MsgNoUsername', 'en', 'Please enter a user name.');
INSERT INTO strings (name, language, text) VALUES ('UE_Password', 'en', 'Password');
INSERT INTO strings (name, language, text) VALUES ('UE_Username', 'en', 'Username');

-- Image window tool bar
INSERT INTO strings (name, language, text) VALUES ('command_Clear', 'en', 'Clear');
INSERT INTO strings (name, language, text) VALUES ('command_ClearAll', 'en', 'All');
INSERT INTO strings (name, language, text) VALUES ('command_ClearBothCounters', 'en', 'Both Counters');
INSERT INTO strings (name, language, text) VALUES ('command_ClearBothTrends', 'en', 'Both Trends');
INSERT INTO strings (name, language, text) VALUES ('command_ClearCounters', 'en', 'Counters');
INSERT INTO strings (name, language, text) VALUES ('command_ClearTrends', 'en', 'Trends');
INSERT INTO strings (name, language, text) VALUES ('command_Disable', 'en', 'Disable');
INSERT INTO strings (name, language, text) VALUES ('command_Enable', 'en', 'Enable');
INSERT INTO strings (name, language, text) VALUES ('command_Learn', 'en', 'Learn');
INSERT INTO strings (name, language, text) VALUES ('command_LearnBoth', 'en', 'Both');
INSERT INTO strings (name, language, text) VALUES ('command_Logging', 'en', 'Logging');
INSERT INTO strings (name, language, text) VALUES ('command_LoggingStart', 'en', 'Start');
INSERT INTO strings (name, language, text) VALUES ('command_LoggingStartAppend', 'en', 'Append ...');
INSERT INTO strings (name, language, text) VALUES ('command_LoggingStartNew', 'en', 'New ...');
INSERT INTO strings (name, language, text) VALUES ('command_LoggingStartOpen', 'en', 'Open ...');
INSERT INTO strings (name, language, text) VALUES ('command_LoggingStop', 'en', 'Stop');
INSERT INTO strings (name, language, text) VALUES ('command_Name', 'en', 'Name');
INSERT INTO strings (name, language, text) VALUES ('command_Popup', 'en', 'Popup');
INSERT INTO strings (name, language, text) VALUES ('command_Profile', 'en', 'Profile');
INSERT INTO strings (name, language, text) VALUES ('command_ProfileLoad', 'en', 'Load ...');
INSERT INTO strings (name, language, text) VALUES ('command_ProfileSave', 'en', 'Save ...');
INSERT INTO strings (name, language, text) VALUES ('command_Setup', 'en', 'Setup');
INSERT INTO strings (name, language, text) VALUES ('command_View', 'en', 'View');
INSERT INTO strings (name, language, text) VALUES ('command_Zoom', 'en', 'Zoom');

-- Fail texts
INSERT INTO strings (name, language, text) VALUES ('fail_CorruptData', 'en', 'Corrupt data');
INSERT INTO strings (name, language, text) VALUES ('fail_Presentation', 'en', 'Presentation/over length');
INSERT INTO strings (name, language, text) VALUES ('fail_SPSO', 'en', 'Seal presence/orientation');

-- Settings window buttons
INSERT INTO strings (name, language, text) VALUES ('form_Cancel', 'en', 'Cancel');
INSERT INTO strings (name, language, text) VALUES ('form_Close', 'en', 'Close');
INSERT INTO strings (name, language, text) VALUES ('form_DefaultsAll', 'en', 'Defaults All');
INSERT INTO strings (name, language, text) VALUES ('form_SaveAll', 'en', 'Save All');

-- Inspection measurements and tolerances
INSERT INTO strings (name, language, text) VALUES ('i_Advanced', 'en', 'Advanced');
INSERT INTO strings (name, language, text) VALUES ('i_ENS', 'en', 'Ensure no seal');
INSERT INTO strings (name, language, text) VALUES ('i_Enabled', 'en', 'Enabled');
INSERT INTO strings (name, language, text) VALUES ('i_INW', 'en', 'Insulation width');
INSERT INTO strings (name, language, text) VALUES ('i_MsgAlsoED', 'en', 'Also clear all enable check boxes?');
INSERT INTO strings (name, language, text) VALUES ('i_MsgDefaults', 'en', 'Reset the tolerances to their defaults?');
INSERT INTO strings (name, language, text) VALUES ('i_PEP', 'en', 'Partial strip end position');
INSERT INTO strings (name, language, text) VALUES ('i_PSL', 'en', 'Partial strip length');
INSERT INTO strings (name, language, text) VALUES ('i_PSP', 'en', 'Partial strip start position');
INSERT INTO strings (name, language, text) VALUES ('i_SL', 'en', 'Strip length');
INSERT INTO strings (name, language, text) VALUES ('i_SO', 'en', 'Seal orientation');
INSERT INTO strings (name, language, text) VALUES ('i_SP', 'en', 'Seal position');
INSERT INTO strings (name, language, text) VALUES ('i_SW', 'en', 'Seal width');
INSERT INTO strings (name, language, text) VALUES ('i_WP', 'en', 'Wire position');
INSERT INTO strings (name, language, text) VALUES ('i_WS', 'en', 'Wire splay');
INSERT INTO strings (name, language, text) VALUES ('i_WW', 'en', 'Conductor diameter');

-- Image window
INSERT INTO strings (name, language, text) VALUES ('image_', 'en', 'Image');
INSERT INTO strings (name, language, text) VALUES ('image_Comment', 'en', 'Comment');
INSERT INTO strings (name, language, text) VALUES ('image_CommentSet', 'en', 'Set');
INSERT INTO strings (name, language, text) VALUES ('image_DualView', 'en', 'Dual View');
INSERT INTO strings (name, language, text) VALUES ('image_Hold', 'en', 'Hold');
INSERT INTO strings (name, language, text) VALUES ('image_Wire', 'en', 'Wire ');

-- Counter panels
INSERT INTO strings (name, language, text) VALUES ('info_Actual', 'en', 'Actual');
INSERT INTO strings (name, language, text) VALUES ('info_Fail', 'en', 'Fail');
INSERT INTO strings (name, language, text) VALUES ('info_FailCounter', 'en', 'Fail Counters');
INSERT INTO strings (name, language, text) VALUES ('info_Pass', 'en', 'Pass');
INSERT INTO strings (name, language, text) VALUES ('info_ProductionCounter', 'en', 'Production Counters');
INSERT INTO strings (name, language, text) VALUES ('info_ScrapRate', 'en', 'Scrap rate');
INSERT INTO strings (name, language, text) VALUES ('info_ToleranceAndActual', 'en', 'Tolerance && Actual');
INSERT INTO strings (name, language, text) VALUES ('info_Total', 'en', 'Total');

-- Main menu
INSERT INTO strings (name, language, text) VALUES ('menu_GlobalOptions', 'en', 'Global Options ...');
INSERT INTO strings (name, language, text) VALUES ('menu_System', 'en', '&System');
INSERT INTO strings (name, language, text) VALUES ('menu_SystemExit', 'en', 'E&xit');
INSERT INTO strings (name, language, text) VALUES ('menu_SystemLogging', 'en', '&Logging');
INSERT INTO strings (name, language, text) VALUES ('menu_SystemLoggingAppend', 'en', '&Append ...');
INSERT INTO strings (name, language, text) VALUES ('menu_SystemLoggingClose', 'en', '&Close');
INSERT INTO strings (name, language, text) VALUES ('menu_SystemLoggingNew', 'en', '&New ...');
INSERT INTO strings (name, language, text) VALUES ('menu_SystemLoggingOpen', 'en', '&Open ...');
INSERT INTO strings (name, language, text) VALUES ('menu_SystemNewWindow', 'en', '&Add Device');
INSERT INTO strings (name, language, text) VALUES ('menu_SystemPurgeDevice', 'en', 'Purge Device');
INSERT INTO strings (name, language, text) VALUES ('menu_Tools', 'en', '&Tools');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsBackgroundLogger', 'en', 'Background Logger ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConfigAutoLogging', 'en', 'Automatic Logging ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConfigCCDSettings', 'en', '&CCD Settings ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConfigInputSettings', 'en', 'Input Settings ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConfigInspectionRequirement', 'en', 'Inspection Requirement ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConfigLearnSettings', 'en', 'Learn Settings ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConfigMachineApplication', 'en', 'Machine Application ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConfigOutputSettings', 'en', '&Output Settings ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConfiguration', 'en', '&Configuration');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConfigurationResetDefaults', 'en', 'Reset Defaults');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsConnections', 'en', 'Select Connections');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsInterfaceServer', 'en', 'Interface Server ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsLanguage', 'en', '&Language');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsLogExporter', 'en', 'Log Exporter ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsMoreTools', 'en', 'Select Command Bar');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsProfile', 'en', '&Profile');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsProfileLoad', 'en', '&Load ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsProfileSave', 'en', '&Save ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsRealTime', 'en', 'Realtime Tool');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsRealTimeSetup', 'en', 'Realtime Setup');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsSecurity', 'en', '&Security');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsSecurityChangePassword', 'en', 'Change &Password ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsSecuritySignIn', 'en', 'Sign &In ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsSecuritySignOut', 'en', 'Sign &Out');
INSERT INTO strings (name, language, text) VALUES ('menu_ToolsSecurityUserManager', 'en', 'User &Manager ...');
INSERT INTO strings (name, language, text) VALUES ('menu_View', 'en', '&View');
INSERT INTO strings (name, language, text) VALUES ('menu_ViewColors', 'en', 'C&olors ...');
INSERT INTO strings (name, language, text) VALUES ('menu_ViewStatusBar', 'en', '&Status Bar');
INSERT INTO strings (name, language, text) VALUES ('menu_ViewToolbar', 'en', '&Toolbar');
INSERT INTO strings (name, language, text) VALUES ('menu_Windows', 'en', '&Windows');
INSERT INTO strings (name, language, text) VALUES ('menu_WindowsCascade', 'en', '&Cascade');
INSERT INTO strings (name, language, text) VALUES ('menu_WindowsCloseAll', 'en', 'C&lose All');
INSERT INTO strings (name, language, text) VALUES ('menu_WindowsNewWindow', 'en', '&New Window');
INSERT INTO strings (name, language, text) VALUES ('menu_WindowsTileHorizontal', 'en', 'Tile &Horizontal');
INSERT INTO strings (name, language, text) VALUES ('menu_WindowsTileVertical', 'en', 'Tile &Vertical');

-- Message boxes and status bar messages
INSERT INTO strings (name, language, text) VALUES ('msgWireScanfaults', 'en', 'WireScan detected the following fault(s):');
INSERT INTO strings (name, language, text) VALUES ('msg_AlreadyInUse', 'en', 'This connection is already in use.');
INSERT INTO strings (name, language, text) VALUES ('msg_AutoConnectFailed', 'en', 'The automatic connection failed.');
INSERT INTO strings (name, language, text) VALUES ('msg_BgFileInUser', 'en', 'The background log file is in use by another program.');
INSERT INTO strings (name, language, text) VALUES ('msg_CannotAppend', 'en', 'Cannot append to this log file: it does not match the current device settings.');
INSERT INTO strings (name, language, text) VALUES ('msg_CannotSaveProfile', 'en', 'The profile could not be saved.');
INSERT INTO strings (name, language, text) VALUES ('msg_CcdAutoStepTooBig', 'en', 'The wait time must be at least 3 seconds.');
INSERT INTO strings (name, language, text) VALUES ('msg_CcdLearnFailed', 'en', 'The CCD learn failed.');
INSERT INTO strings (name, language, text) VALUES ('msg_CcdWritten', 'en', 'CCD settings written to the device.');
INSERT INTO strings (name, language, text) VALUES ('msg_DialogAutoCloseConnection', 'en', 'The connection was closed. This window will now close.');
INSERT INTO strings (name, language, text) VALUES ('msg_EmptyInvalidLog', 'en', 'The log file is empty.');
INSERT INTO strings (name, language, text) VALUES ('msg_FailedToLearn', 'en', 'The device failed to learn. Try again?');
INSERT INTO strings (name, language, text) VALUES ('msg_InterfaceWritten', 'en', 'Interface settings written to the device.');
INSERT INTO strings (name, language, text) VALUES ('msg_InvalidEmailAddress', 'en', 'The email address is not valid.');
INSERT INTO strings (name, language, text) VALUES ('msg_InvalidId', 'en', 'The ID is not valid.');
INSERT INTO strings (name, language, text) VALUES ('msg_InvalidLogFile', 'en', 'The file is not a valid log file.');
INSERT INTO strings (name, language, text) VALUES ('msg_InvalidProfile', 'en', 'The profile is not valid.');
INSERT INTO strings (name, language, text) VALUES ('msg_InvalidUserPassword', 'en', 'Invalid user name or password.');
INSERT INTO strings (name, language, text) VALUES ('msg_LogAlreadyOpened', 'en', 'This log file is already open.');
INSERT INTO strings (name, language, text) VALUES ('msg_LogExported', 'en', 'The log has been exported.');
INSERT INTO strings (name, language, text) VALUES ('msg_LogMode', 'en', 'This setting cannot be changed while logging. Stop logging first.');
INSERT INTO strings (name, language, text) VALUES ('msg_NoSelection', 'en', 'Please select a COM port and a baud rate.');
INSERT INTO strings (name, language, text) VALUES ('msg_NoConnection', 'en', 'There is no connection to the device.');
INSERT INTO strings (name, language, text) VALUES ('msg_NoWindows', 'en', 'There is no active device window.');
INSERT INTO strings (name, language, text) VALUES ('msg_PathMissingError1', 'en', 'The log file location cannot be reached. Logging has stopped.');
INSERT INTO strings (name, language, text) VALUES ('msg_PathMissingError2', 'en', 'Log file: ');
INSERT INTO strings (name, language, text) VALUES ('msg_PathMissingError3', 'en', ' - press OK and sign in as a user with logging rights.');
INSERT INTO strings (name, language, text) VALUES ('msg_PollFailed', 'en', 'Polling the device failed.');
INSERT INTO strings (name, language, text) VALUES ('msg_ProcessError', 'en', 'The device could not complete the operation.');
INSERT INTO strings (name, language, text) VALUES ('msg_ProfileAlreadyExists', 'en', 'A profile with this name already exists.');
INSERT INTO strings (name, language, text) VALUES ('msg_ProfileLoad', 'en', 'Load the selected settings from this profile into the device?');
INSERT INTO strings (name, language, text) VALUES ('msg_ProfileLoaded', 'en', 'The profile has been loaded.');
INSERT INTO strings (name, language, text) VALUES ('msg_ProfileNotFound', 'en', 'No profile file is known for this device.');
INSERT INTO strings (name, language, text) VALUES ('msg_ProfilePathChanged', 'en', 'The profile folder has changed. Use the new folder?');
INSERT INTO strings (name, language, text) VALUES ('msg_ProfileSaved', 'en', 'The profile has been saved.');
INSERT INTO strings (name, language, text) VALUES ('msg_ReconnectFailed', 'en', 'Reconnecting failed.');
INSERT INTO strings (name, language, text) VALUES ('msg_ReconnectFuture', 'en', 'Connect to this device automatically next time?');
INSERT INTO strings (name, language, text) VALUES ('msg_ReconnectSuccess', 'en', 'Reconnected successfully.');
INSERT INTO strings (name, language, text) VALUES ('msg_ResetAllSuccess', 'en', 'All settings have been reset to their defaults.');
INSERT INTO strings (name, language, text) VALUES ('msg_ResetDefaults', 'en', 'Reset all settings of this device to their defaults?');
INSERT INTO strings (name, language, text) VALUES ('msg_SurePurgeDevice', 'en', 'Remove this device and delete its saved settings?');
INSERT INTO strings (name, language, text) VALUES ('msg_ToleranceWritten', 'en', 'Tolerances written to the device.');
INSERT INTO strings (name, language, text) VALUES ('msg_Unauthorized', 'en', 'You are not authorized to do this.');

-- Status bar
INSERT INTO strings (name, language, text) VALUES ('statis_ConnectionDisconnect', 'en', 'Disconnect');
INSERT INTO strings (name, language, text) VALUES ('status_Connection', 'en', 'Connection');
INSERT INTO strings (name, language, text) VALUES ('status_ConnectionEthernet', 'en', 'Ethernet');
INSERT INTO strings (name, language, text) VALUES ('status_CurrentProfile', 'en', 'Current Profile');
INSERT INTO strings (name, language, text) VALUES ('status_CurrentProfileNone', 'en', 'None');
INSERT INTO strings (name, language, text) VALUES ('status_CurrentUser', 'en', 'Current user');
INSERT INTO strings (name, language, text) VALUES ('status_Logging', 'en', 'Logging');
INSERT INTO strings (name, language, text) VALUES ('status_LoggingOff', 'en', 'Off');
INSERT INTO strings (name, language, text) VALUES ('status_PathErrTip', 'en', 'The log file location cannot be reached; logging has stopped.');
INSERT INTO strings (name, language, text) VALUES ('status_PathError', 'en', 'Logging: path error');
INSERT INTO strings (name, language, text) VALUES ('status_Receive', 'en', 'Receive');
INSERT INTO strings (name, language, text) VALUES ('status_Transmit', 'en', 'Transmit');
INSERT INTO strings (name, language, text) VALUES ('status_Version', 'en', 'Version');

-- User privileges
INSERT INTO strings (name, language, text) VALUES ('users_AddRemoveDevice', 'en', 'Add or Remove Device');
INSERT INTO strings (name, language, text) VALUES ('users_CCD', 'en', 'CCD Settings');
INSERT INTO strings (name, language, text) VALUES ('users_ColorEditor', 'en', 'Color Editor');
INSERT INTO strings (name, language, text) VALUES ('users_ConfigEmail', 'en', 'Setup Profile Alert Email Account');
INSERT INTO strings (name, language, text) VALUES ('users_Connection', 'en', 'Connection');
INSERT INTO strings (name, language, text) VALUES ('users_Counters', 'en', 'Clear Counters And Trends');
INSERT INTO strings (name, language, text) VALUES ('users_EnableLPA', 'en', 'Enable/Disable LPA');
INSERT INTO strings (name, language, text) VALUES ('users_Interface', 'en', 'Interface Settings');
INSERT INTO strings (name, language, text) VALUES ('users_Learn', 'en', 'Learn');
INSERT INTO strings (name, language, text) VALUES ('users_LearnSettings', 'en', 'Learn Settings');
INSERT INTO strings (name, language, text) VALUES ('users_LogAppend', 'en', 'Append Log File');
INSERT INTO strings (name, language, text) VALUES ('users_LogConfig', 'en', 'Logging Configuration');
INSERT INTO strings (name, language, text) VALUES ('users_LogCreate', 'en', 'Create Log File');
INSERT INTO strings (name, language, text) VALUES ('users_MachineCapacity', 'en', 'Machine Capacity');
INSERT INTO strings (name, language, text) VALUES ('users_Popups', 'en', 'Hide Popups');
INSERT INTO strings (name, language, text) VALUES ('users_ProfileCreate', 'en', 'Create Profile');
INSERT INTO strings (name, language, text) VALUES ('users_ProfileLoad', 'en', 'Load Profile');
INSERT INTO strings (name, language, text) VALUES ('users_Title', 'en', 'Privilege to Change/Edit/Access');
INSERT INTO strings (name, language, text) VALUES ('users_Tolerances', 'en', 'Inspection Requirement, Tolerances, Advanced Wire Settings');
-- Sign in, change password, e-mail setup, machine defaults and Ethernet dialogs
INSERT INTO strings (name, language, text) VALUES ('CP_Title', 'en', 'Change Password');
INSERT INTO strings (name, language, text) VALUES ('CP_OldPassword', 'en', 'Old Password');
INSERT INTO strings (name, language, text) VALUES ('CP_NewPassword', 'en', 'New Password');
INSERT INTO strings (name, language, text) VALUES ('CP_ConfirmPassword', 'en', 'Confirm Password');
INSERT INTO strings (name, language, text) VALUES ('CP_Cancel', 'en', 'Cancel');
INSERT INTO strings (name, language, text) VALUES ('login_Title', 'en', 'Sign In');
INSERT INTO strings (name, language, text) VALUES ('login_Username', 'en', 'Username');
INSERT INTO strings (name, language, text) VALUES ('login_Password', 'en', 'Password');
INSERT INTO strings (name, language, text) VALUES ('login_OK', 'en', 'OK');
INSERT INTO strings (name, language, text) VALUES ('login_Cancel', 'en', 'Cancel');
INSERT INTO strings (name, language, text) VALUES ('ES_Title', 'en', 'Email Alert Setup');
INSERT INTO strings (name, language, text) VALUES ('ES_Recipients', 'en', 'Recipients');
INSERT INTO strings (name, language, text) VALUES ('ES_Copy', 'en', 'Copy To');
INSERT INTO strings (name, language, text) VALUES ('ES_Sender', 'en', 'Sender Address');
INSERT INTO strings (name, language, text) VALUES ('ES_DisplayName', 'en', 'Display Name');
INSERT INTO strings (name, language, text) VALUES ('ES_SmtpHost', 'en', 'SMTP Server');
INSERT INTO strings (name, language, text) VALUES ('ES_SmtpPort', 'en', 'SMTP Port');
INSERT INTO strings (name, language, text) VALUES ('ES_UserName', 'en', 'User Name');
INSERT INTO strings (name, language, text) VALUES ('ES_Password', 'en', 'Password');
INSERT INTO strings (name, language, text) VALUES ('ES_Disable', 'en', 'Disable E-mail Alerts');
INSERT INTO strings (name, language, text) VALUES ('LPC_Title', 'en', 'Load Machine Defaults');
INSERT INTO strings (name, language, text) VALUES ('TCP_IPAddress', 'en', 'IP Address');
INSERT INTO strings (name, language, text) VALUES ('TCP_Port', 'en', 'Port');
INSERT INTO strings (name, language, text) VALUES ('TCP_MsgInvalidAddress', 'en', 'Please enter a valid IP address.');

COMMIT;
