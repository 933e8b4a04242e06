/*
 * Declares the command mnemonics, the mode bits, the direction and message enums, and the numeric
 * bounds for the settings. The strings in LpaCommands are two-character codes, and their meanings
 * are given only in the trailing comments. The enums without explicit values number from 0 in
 * declaration order.
 */
using System;
using System.IO.Ports;

using Talrenix.Communications;

namespace Talrenix.Lpa.Protocol
{
    #region ....Flags....
    /// <summary>
    /// ModeFlags lacks the Flags attribute, yet its values are bits: Learning |
    /// ForceClearAccumulators is 5, which ToString prints as a number.
    /// </summary>
    public enum ModeFlags
    {
        None = 0,
        Learning = 1,
        ForceClearAccumulators = 4,
    }
    #endregion

    #region ....Enums....
    public enum CommandDirection
    {
        Read,
        Write,
        Verify
    }

    public enum MessageNumber
    {
        FailedToLearn,
        FailedToLearnCcd
    }

    public enum MessageType
    {
        Comment,
        Warning,
        Error
    }
    #endregion

    #region ....Constants and Fields....
    /// <summary>
    /// RM carries two meanings in its comment, so the mnemonic alone does not tell which operation
    /// is meant.
    /// </summary>
    public static class LpaCommands 
    {
        public const string RD = "RD"; // ReadData
        public const string GN = "GN"; // GetInstrumentId
        public const string CS = "CS"; // ControlScan
        public const string CV = "CV"; // ControlValveClean
        public const string FP = "FP"; // FireUvPulse
        public const string CO = "CO"; // ControlOutput
        public const string CI = "CI"; // ControlInput
        public const string ID = "ID"; // WriteInstrumentID
        public const string SM = "SM"; // WriteProfile
        public const string RP = "RP"; // ReadProfile
        public const string RS = "RS"; // ReadUserSettings
        public const string RM = "RM"; // ReadModel &  ResetMemory
        public const string VM = "VM"; // VerifyMemory
        public const string WS = "WS"; // Write User Settings
        public const string SN = "SN"; // Instrument Serial Number
    }

	// UI Limits for the settings...
	public static class LpaLimits
	{
		/// <summary>
		/// The two Variation bounds have only maxima; every other setting is given as a Min/Max
		/// pair.
		/// </summary>
		public const int VariationLimitMax = 95;
		public const int VariationFilterMax = 80;

		public const int ThresholdMin = 2;
		public const int ThresholdMax = 98;
		
		public const int DoubleTimeoutMin = 10;
		public const int DoubleTimeoutMax = 20000;

		public const int RelayDurationMin = 1;
		public const int RelayDurationMax = 5000;

		public const int RelayDelayMin = 0;
		public const int RelayDelayMax = 2000;

		public const int ChopperStationMin = 1;
		public const int ChopperStationMax = 99;

		/// <summary>
		/// The allowed seal width threshold is narrow, only 80 through 90.
		/// </summary>
		public const int SealWidthThresholdMin = 80;
		public const int SealWidthThresholdMax = 90;

		/// <summary>
		/// LearnTOMin is 0, so the lower bound admits zero.
		/// </summary>
		public const int LearnTOMin = 0;
		public const int LearnTOMax = 20000;
	}
    #endregion
}
