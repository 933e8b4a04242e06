/*
 * Supplies factory defaults: a table of per-machine input settings loaded from a SQLite file, a
 * helper that copies one input's settings from a row of that table into an InputSettings, and
 * nested groups of constants for other setup values. The table is read in the static constructor,
 * so it is filled the first time the class is touched and shared after that.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace Talrenix.Lpa.Protocol
{
    public static class LpaDefaults
    {
        public static readonly MachineDefaultsDataSet.MachineDefaultsDataTable IOTable;

        /// <summary>
        /// Any exception here, such as a failed query, surfaces as a TypeInitializationException,
        /// and the class then stays unusable for the rest of the application domain.
        /// </summary>
        static LpaDefaults()
        {
            // The database file is looked up in the application base directory, not the working
            // directory. BaseDirectory does not always end with a separator, so the two parts are
            // joined as a path.
            string csBuilder = String.Format("Data Source={0}",
                                             System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                             "machine_defaults.db"));
            // The connection and adapter are disposed right after GetData; IOTable keeps the table
            // GetData returned.
            using (var conn = new SQLiteConnection(csBuilder))
            {
                using (var da = new MachineDefaultsDataSetTableAdapters.MachineDefaultsTableAdapter())
                {
                    da.Connection = conn;
                    IOTable = da.GetData();
                }
            }
        }

        #region Public Members

        /// <summary>
        /// Always sets InputNumber first, then copies the active state and mode from the row
        /// columns that match that input. Any other number leaves InputActive and InputMode as they
        /// were and does not read row. The casts do not check that the stored integers are defined
        /// enum values.
        /// </summary>
        public static void LoadDefault(InputNumber number,
                                       MachineDefaultsDataSet.MachineDefaultsRow row,
                                       InputSettings isettings)
        {
            isettings.InputNumber = number;
            switch (number)
            {
                case InputNumber.Input1Edge:
                    isettings.InputActive = (InputActive)row.Input1EdgeActive;
                    isettings.InputMode = (InputMode)row.Input1EdgeMode;
                    break;

                case InputNumber.Input2Edge:
                    isettings.InputActive = (InputActive)row.Input2EdgeActive;
                    isettings.InputMode = (InputMode)row.Input2EdgeMode;
                    break;

                case InputNumber.Input1Level:
                    isettings.InputActive = (InputActive)row.Input1LevelActive;
                    isettings.InputMode = (InputMode)row.Input1LevelMode;
                    break;

                case InputNumber.Input2Level:
                    isettings.InputActive = (InputActive)row.Input2LevelActive;
                    isettings.InputMode = (InputMode)row.Input2LevelMode;
                    break;
            }
        }

        #endregion

        public static class Ccd
        {
            public const int CcdThreshold = 10;
        }

        public static class InspectionMode
        {
            /// <summary>
            /// Refers to the AnalysisMode enum through its namespace, because this constant has the
            /// same name as the enum.
            /// </summary>
            public const AnalysisMode AnalysisMode = Protocol.AnalysisMode.SealStrip;
        }

        /// <summary>
        /// These are const fields, so their values are compiled into calling code. After changing
        /// one, every assembly that uses it must be rebuilt to see the new value.
        /// </summary>
        public static class InterfaceSettings
        {
            public const int ChopperStation = 1;
            public const int DoubleInspectionTimeout = 500;
            public const bool NormallyOpen = true;
            public const bool DontWaitOutput = false;
            public const int FiringPulseTimeout = 500;
            public const int SetupMinDuration = 4000;
            public const int LearnTimeout = 0;
        }

        public static class Learn
        {
            public const int MultiLearnCount = 1;
            public const bool AutoLearnCcdOnLearn = false;
            public const int LearnCountBeforeFail = 16;
        }

        public static class MachineCapacity
        {
            public const bool DoubleInspection = false;
        }

        public static class Setup
        {
            public static class Advanced
            {
                public const bool SealStripVariation = true;
                public const int VariationFilter = 10;
                public const int SealVariationLimit = 5;
                public const int StripVariationLimit = 15;
                public const int SealWidthThreshold = 90;
            }

            public static class AutoLearn
            {
                public const bool SealPosition = false;
                public const bool SealWidth = false;
                public const bool EnsureNoSeal = false;
                public const bool Enabled = false;
            }

            public static class Enabled
            {
                public const bool SealPositionBasic = false;
                public const bool SealWidthBasic = false;

                public const bool SealPosition = false;
                public const bool SealWidth = false;
                public const bool WirePosition = false;
                public const bool WireWidth = false;
                public const bool StripLength = false;
                public const bool WireSplay = false;
                public const bool EnsureNoSeal = false;
                /// <summary>
                /// This default is true, unlike the other switches, and EnabledBits.SealOrien also
                /// reads true when its bit is zero.
                /// </summary>
                public const bool SealOrien = true;
            }

            public static class Range
            {
                public const int SealPosition = 16;
                public const int SealWidth = 10;

                public const int WirePosition = 16;
                /// <summary>
                /// Wire width and wire splay have separate lower and upper values, where the other
                /// checks have a single value.
                /// </summary>
                public const int WireWidthLL = 25;
                public const int WireWidthUL = 50;
                public const int StripLength = 16;
                public const int WireSplayLL = 25;
                public const int WireSplayUL = 50;

                public const int PartStartPos = 16;
                public const int PartEndPos = 16;
                public const int PartStripLength = 16;
                public const int InsulationWidth = 10;
            }
        }
    }
}
