/*
 * Loads the MachineDefaults table from an SQLite database into a typed table whose rows expose
 * each column as an int or string property. The table's constructor and the adapter's query both
 * take their column list from IntColumns, so the selected columns and the table's columns stay in
 * step by name. GetData builds a fresh table, fills it through the adapter, and returns it with
 * rows in ID order. Connection must be set before GetData is called.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// Typed DataSet over the MachineDefaults table of machine_defaults.db: the input and output
    /// settings that suit each kind of machine.
    /// </summary>
    public class MachineDefaultsDataSet : DataSet
    {
        public class MachineDefaultsDataTable : DataTable
        {
            /// <summary>
            /// Shared by the table's schema and the adapter's SELECT, so a name added here becomes
            /// an int column and is also queried; it must therefore exist in the database table,
            /// and its row property below is written by hand.
            /// </summary>
            internal static readonly string[] IntColumns =
            {
                "Input1EdgeActive", "Input1EdgeMode", "Input2EdgeActive", "Input2EdgeMode",
                "Input1LevelActive", "Input1LevelMode", "Input2LevelActive", "Input2LevelMode",
                "Output1Mode", "Output1Delay", "Output1Duration", "Output1State",
                "Output2Mode", "Output2Delay", "Output2Duration", "Output2State"
            };

            public MachineDefaultsDataTable()
                : base("MachineDefaults")
            {
                // Name is added first, matching its first place in the SELECT list.
                Columns.Add("Name", typeof(string));
                foreach (string name in IntColumns)
                    Columns.Add(name, typeof(int));
            }

            public MachineDefaultsRow this[int index]
            {
                get { return (MachineDefaultsRow)Rows[index]; }
            }

            protected override Type GetRowType()
            {
                return typeof(MachineDefaultsRow);
            }

            /// <summary>
            /// Makes every row the table creates a MachineDefaultsRow, which the indexer's cast and
            /// the typed properties depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MachineDefaultsRow(builder);
            }
        }

        public class MachineDefaultsRow : DataRow
        {
            internal MachineDefaultsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Name
            {
                get { return (string)this["Name"]; }
                set { this["Name"] = value; }
            }

            /// <summary>
            /// Each getter unboxes the cell as int, so a DBNull cell makes the cast throw
            /// InvalidCastException.
            /// </summary>
            public int Input1EdgeActive { get { return (int)this["Input1EdgeActive"]; } set { this["Input1EdgeActive"] = value; } }
            public int Input1EdgeMode { get { return (int)this["Input1EdgeMode"]; } set { this["Input1EdgeMode"] = value; } }
            public int Input2EdgeActive { get { return (int)this["Input2EdgeActive"]; } set { this["Input2EdgeActive"] = value; } }
            public int Input2EdgeMode { get { return (int)this["Input2EdgeMode"]; } set { this["Input2EdgeMode"] = value; } }
            public int Input1LevelActive { get { return (int)this["Input1LevelActive"]; } set { this["Input1LevelActive"] = value; } }
            public int Input1LevelMode { get { return (int)this["Input1LevelMode"]; } set { this["Input1LevelMode"] = value; } }
            public int Input2LevelActive { get { return (int)this["Input2LevelActive"]; } set { this["Input2LevelActive"] = value; } }
            public int Input2LevelMode { get { return (int)this["Input2LevelMode"]; } set { this["Input2LevelMode"] = value; } }
            public int Output1Mode { get { return (int)this["Output1Mode"]; } set { this["Output1Mode"] = value; } }
            public int Output1Delay { get { return (int)this["Output1Delay"]; } set { this["Output1Delay"] = value; } }
            public int Output1Duration { get { return (int)this["Output1Duration"]; } set { this["Output1Duration"] = value; } }
            public int Output1State { get { return (int)this["Output1State"]; } set { this["Output1State"] = value; } }
            public int Output2Mode { get { return (int)this["Output2Mode"]; } set { this["Output2Mode"] = value; } }
            public int Output2Delay { get { return (int)this["Output2Delay"]; } set { this["Output2Delay"] = value; } }
            public int Output2Duration { get { return (int)this["Output2Duration"]; } set { this["Output2Duration"] = value; } }
            public int Output2State { get { return (int)this["Output2State"]; } set { this["Output2State"] = value; } }
        }
    }
}

namespace Talrenix.Lpa.Protocol.MachineDefaultsDataSetTableAdapters
{
    /// <summary>Reads the MachineDefaults table through its Connection.</summary>
    public class MachineDefaultsTableAdapter : System.ComponentModel.Component
    {
        public SQLiteConnection Connection { get; set; }

        public MachineDefaultsDataSet.MachineDefaultsDataTable GetData()
        {
            var table = new MachineDefaultsDataSet.MachineDefaultsDataTable();
            // A null Connection throws here. Fill opens a closed connection and closes it again
            // afterwards, so the caller need not open it.
            using (var cmd = Connection.CreateCommand())
            {
                // ID only orders the rows and is not selected, so the filled table has no ID
                // column and keeps just Name and the IntColumns.
                cmd.CommandText = "SELECT Name, " + string.Join(", ", MachineDefaultsDataSet.MachineDefaultsDataTable.IntColumns)
                    + " FROM MachineDefaults ORDER BY ID";
                using (var adapter = new SQLiteDataAdapter(cmd))
                    adapter.Fill(table);
            }
            return table;
        }
    }
}
