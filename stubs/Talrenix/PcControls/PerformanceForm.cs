// Stand-in for the maker's Talrenix.PcControls library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Talrenix.PcControls
{
    /// <summary>
    /// A performance monitor of this process, refreshed every second: values that the process
    /// and the runtime report themselves (memory, collections, threads, assemblies, exceptions,
    /// processor time), which work everywhere, and the counters of the ".NET CLR" performance
    /// counter categories where the system has them (Windows, and Mono with its own instance
    /// "pid/name").
    /// </summary>
    public class PerformanceForm : Form
    {
        private const string ProcessGroup = "Process";

        private readonly string _category;
        private readonly ListView _list = new ListView();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        private readonly List<Row> _rows = new List<Row>();
        private readonly List<PerformanceCounter> _counters = new List<PerformanceCounter>();
        private readonly Process _process = Process.GetCurrentProcess();
        private int _exceptions;
        private TimeSpan _lastCpu;
        private DateTime _lastTime;

        /// <summary>Every value and every ".NET CLR" category.</summary>
        public PerformanceForm()
            : this(null, null)
        {
        }

        /// <param name="category">A word of the categories to show, e.g. "Memory" for ".NET CLR Memory"; null for all.</param>
        /// <param name="instance">The counter instance; null for this process.</param>
        public PerformanceForm(string category, string instance)
        {
            _category = category;
            Text = "Performance Monitor" + (string.IsNullOrEmpty(category) ? "" : " - " + category) + " - " + _process.ProcessName + " (" + _process.Id + ")";
            ClientSize = new Size(560, 420);
            StartPosition = FormStartPosition.CenterScreen;

            _list.Dock = DockStyle.Fill;
            _list.View = View.Details;
            _list.FullRowSelect = true;
            _list.GridLines = true;
            _list.Columns.Add("Category", 180);
            _list.Columns.Add("Counter", 240);
            _list.Columns.Add("Value", 110, HorizontalAlignment.Right);
            Controls.Add(_list);

            AddProcessRows();
            AddCounterRows(instance);
            foreach (Row row in _rows)
            {
                row.Item = new ListViewItem(new string[] { row.Category, row.Name, "" });
                _list.Items.Add(row.Item);
            }

            _lastCpu = _process.TotalProcessorTime;
            _lastTime = DateTime.UtcNow;
            AppDomain.CurrentDomain.FirstChanceException += OnFirstChanceException;
            _timer.Interval = 1000;
            _timer.Tick += OnTick;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Sample();
            _timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Stop();
                _timer.Dispose();
                AppDomain.CurrentDomain.FirstChanceException -= OnFirstChanceException;
                foreach (PerformanceCounter counter in _counters)
                    counter.Dispose();
                _counters.Clear();
                _process.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool Shows(string group)
        {
            return string.IsNullOrEmpty(_category) || group.IndexOf(_category, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void Add(string group, string name, Func<double> read, string format)
        {
            if (Shows(group))
                _rows.Add(new Row(ProcessGroup + " " + group, name, read, format));
        }

        private void AddProcessRows()
        {
            Add("Memory", "Working Set (KB)", () => _process.WorkingSet64 / 1024.0, "N0");
            Add("Memory", "Private Bytes (KB)", () => _process.PrivateMemorySize64 / 1024.0, "N0");
            Add("Memory", "Virtual Bytes (KB)", () => _process.VirtualMemorySize64 / 1024.0, "N0");
            Add("Memory", "Paged Memory (KB)", () => _process.PagedMemorySize64 / 1024.0, "N0");
            Add("Memory", "Managed Heap (KB)", () => GC.GetTotalMemory(false) / 1024.0, "N0");
            for (int g = 0; g <= GC.MaxGeneration; g++)
            {
                int generation = g;
                Add("Memory", "# Gen " + g + " Collections", () => GC.CollectionCount(generation), "N0");
            }
            Add("LocksAndThreads", "Threads", () => _process.Threads.Count, "N0");
            Add("LocksAndThreads", "Busy Thread Pool Workers", () => BusyThreads(true), "N0");
            Add("LocksAndThreads", "Busy Thread Pool I/O Threads", () => BusyThreads(false), "N0");
            Add("Loading", "Assemblies Loaded", () => AppDomain.CurrentDomain.GetAssemblies().Length, "N0");
            Add("Exceptions", "Exceptions Thrown Since Opened", () => Volatile.Read(ref _exceptions), "N0");
            Add("Interop", "Handles", () => _process.HandleCount, "N0");
            Add("Processor", "% Processor Time", ProcessorTime, "N1");
        }

        private static double BusyThreads(bool workers)
        {
            int maxWorkers, maxIo, freeWorkers, freeIo;
            ThreadPool.GetMaxThreads(out maxWorkers, out maxIo);
            ThreadPool.GetAvailableThreads(out freeWorkers, out freeIo);
            return workers ? maxWorkers - freeWorkers : maxIo - freeIo;
        }

        /// <summary>Processor time since the last sample, as a share of all processors' time.</summary>
        private double ProcessorTime()
        {
            TimeSpan cpu = _process.TotalProcessorTime;
            DateTime now = DateTime.UtcNow;
            double wall = (now - _lastTime).TotalMilliseconds * Environment.ProcessorCount;
            double used = (cpu - _lastCpu).TotalMilliseconds;
            _lastCpu = cpu;
            _lastTime = now;
            return wall <= 0 ? 0 : Math.Min(100.0, 100.0 * used / wall);
        }

        private void AddCounterRows(string instance)
        {
            PerformanceCounterCategory[] categories;
            try
            {
                categories = PerformanceCounterCategory.GetCategories();
            }
            catch (Exception e)
            {
                _rows.Add(new Row("Performance counters", "unavailable", null, e.Message));
                return;
            }
            Array.Sort(categories, (a, b) => string.Compare(a.CategoryName, b.CategoryName, StringComparison.OrdinalIgnoreCase));
            foreach (PerformanceCounterCategory category in categories)
            {
                string name = category.CategoryName;
                if (!name.StartsWith(".NET CLR", StringComparison.OrdinalIgnoreCase) || !Shows(name))
                    continue;
                try
                {
                    PerformanceCounter[] counters;
                    if (category.CategoryType == PerformanceCounterCategoryType.SingleInstance)
                        counters = category.GetCounters();
                    else
                    {
                        string own = FindInstance(category, instance);
                        if (own == null)
                        {
                            _rows.Add(new Row(name, "no instance of " + (instance ?? _process.ProcessName), null, ""));
                            continue;
                        }
                        counters = category.GetCounters(own);
                    }
                    foreach (PerformanceCounter counter in counters)
                    {
                        _counters.Add(counter);
                        _rows.Add(new Row(name, counter.CounterName, () => counter.NextValue(), "N0"));
                    }
                }
                catch (Exception e)
                {
                    _rows.Add(new Row(name, "unavailable", null, e.Message));
                }
            }
        }

        /// <summary>
        /// The instance asked for, or this process's: "pid/name" on Mono, the process name on
        /// Windows.
        /// </summary>
        private string FindInstance(PerformanceCounterCategory category, string instance)
        {
            string[] names = category.GetInstanceNames();
            string mono = _process.Id.ToString(CultureInfo.InvariantCulture) + "/";
            foreach (string n in names)
                if (instance != null ? string.Equals(n, instance, StringComparison.OrdinalIgnoreCase) : n.StartsWith(mono, StringComparison.Ordinal))
                    return n;
            if (instance == null)
                foreach (string n in names)
                    if (string.Equals(n, _process.ProcessName, StringComparison.OrdinalIgnoreCase))
                        return n;
            return null;
        }

        private void OnFirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            Interlocked.Increment(ref _exceptions);
        }

        private void OnTick(object sender, EventArgs e)
        {
            Sample();
        }

        private void Sample()
        {
            _process.Refresh();
            _list.BeginUpdate();
            try
            {
                foreach (Row row in _rows)
                {
                    if (row.Read == null)
                    {
                        row.Item.SubItems[2].Text = row.Format;
                        continue;
                    }
                    string text;
                    try
                    {
                        text = row.Read().ToString(row.Format, CultureInfo.CurrentCulture);
                    }
                    catch (Exception ex)
                    {
                        text = "n/a (" + ex.GetType().Name + ")";
                    }
                    if (row.Item.SubItems[2].Text != text)
                        row.Item.SubItems[2].Text = text;
                }
            }
            finally
            {
                _list.EndUpdate();
            }
        }

        /// <summary>One line: a value read at each sample, or (without Read) a fixed note in Format.</summary>
        private sealed class Row
        {
            internal Row(string category, string name, Func<double> read, string format)
            {
                Category = category;
                Name = name;
                Read = read;
                Format = format;
            }

            internal string Category { get; private set; }

            internal string Name { get; private set; }

            internal Func<double> Read { get; private set; }

            internal string Format { get; private set; }

            internal ListViewItem Item { get; set; }
        }
    }
}
