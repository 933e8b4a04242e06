/*
 * Base class for tolerance pages. A subclass supplies its lower boxes, upper boxes and checkboxes,
 * and this class keeps a snapshot of their values so unsaved edits can be detected and undone.
 * SaveIndices records the snapshot after a refresh or a successful apply. HasChanges compares the
 * controls with the snapshot, and RestoreIndices puts it back. Apply hands off to ApplyWorker,
 * which subclasses can replace; the default version writes only the tolerances.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
    public abstract class ToleranceController : Controller
    {
        private readonly NumericUpDown[] _boxesMinus;
        private readonly NumericUpDown[] _boxesPlus;
        /// <summary>
        /// Row 0 holds the lower-box values and row 1 the upper-box values, both indexed like the
        /// box arrays.
        /// </summary>
        private readonly decimal[,] _values;
        private readonly CheckBox[] _checkBoxes;
        /// <summary>
        /// Holds the checkbox states at the last SaveIndices, indexed like the checkbox array.
        /// </summary>
        private readonly bool[] _currentChecked;

        protected abstract void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes);
        protected abstract void CopySettingsInto(MeasurementsSettings ms);

        public ToleranceController(LpaSet set, Control parent)
            : base(set, parent, true)
        {
            // This is a virtual call from the constructor, so any subclass fields set in the
            // subclass's own constructor body are not yet assigned here.
            SetBoxesAndCombos(out _boxesMinus, out _boxesPlus, out _checkBoxes);

            // The snapshot arrays are allocated only when all three arrays were supplied. A
            // subclass that returns nulls has no snapshot.
            if (_boxesPlus != null && _boxesMinus != null && _checkBoxes != null)
            {
                _currentChecked = new bool[_checkBoxes.Length];
                // Sized to the longer of the two box arrays so both index ranges fit.
                _values = new decimal[2, Math.Max(_boxesMinus.Length, _boxesPlus.Length)];
            }

            InitializeBindings();
        }

        public override void Apply(bool spawnThread, bool quietly)
        {
            ApplyWorker(spawnThread, quietly);
        }

        protected virtual void ApplyWorker(bool spawnThread, bool quietly)
        {
            // Nothing is written until measurements have been read.
            if (_set.MemoryPeek.Measurements != null)
            {
                MeasurementsSettings ms = _set.MemoryPeek.Measurements.Settings.Duplicate();
                CopySettingsInto(ms);

                if (TriggerErrorOnApply(_set.QueueWrite((ITolerances)ms)) == ErrorCode.None)
                {
                    _set.ExecuteQueue(spawnThread);
                    // The values just written become the new baseline, so HasChanges turns false.
                    SaveIndices();
                }
            }
        }

        public void SaveIndices()
        {
            for (int i = 0; i < _currentChecked.Length; i++)
            {
                _currentChecked[i] = _checkBoxes[i].Checked;
            }
            for (int i = 0; i < _boxesMinus.Length; i++)
            {
                _values[0, i] = _boxesMinus[i].Value;
            }
            for (int i = 0; i < _boxesPlus.Length; i++)
            {
                _values[1, i] = _boxesPlus[i].Value;
            }
        }

        public void RestoreIndices()
        {
            for (int i = 0; i < _currentChecked.Length; i++)
            {
                _checkBoxes[i].Checked = _currentChecked[i];
            }
            for (int i = 0; i < _boxesMinus.Length; i++)
            {
                _boxesMinus[i].Value = _values[0, i];
            }
            for (int i = 0; i < _boxesPlus.Length; i++)
            {
                _boxesPlus[i].Value = _values[1, i];
            }
        }

        public bool HasChanges
        {
            get
            {
                // Checkboxes are compared first, then lower boxes, then upper boxes, and the first
                // difference returns true. For example, a strip length snapshot of 2.000 with the
                // box now at 2.125 returns true.
                for (int i = 0; i < _currentChecked.Length; i++)
                {
                    if (_checkBoxes[i].Checked != _currentChecked[i])
                    {
                        return true;
                    }
                }
                for (int i = 0; i < _boxesMinus.Length; i++)
                {
                    if (_boxesMinus[i].Value != _values[0, i])
                    {
                        return true;
                    }
                }
                for (int i = 0; i < _boxesPlus.Length; i++)
                {
                    if (_boxesPlus[i].Value != _values[1, i])
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void OnDefaults()
        {
            // Brings the tab that holds this page's Apply button to the front before the defaults
            // prompt appears.
            TabPage page = GetTabPageParent(_btnApply);

            if (page != null)
            {
                TabControl controls = page.Parent as TabControl;
                for (int i = 0; i < controls.TabPages.Count; i++)
                {
                    if (controls.TabPages[i] == page)
                    {
                        controls.SelectedIndex = i;
                        break;
                    }
                }
            }
            // Delegates to the page-specific overload that takes a sender and event arguments,
            // passing nulls for both.
            OnDefaults(null, null);
        }

        /// <summary>
        /// Walks up the parent chain and returns the nearest TabPage, or null if there is none.
        /// </summary>
        private TabPage GetTabPageParent(Control c)
        {
            if (c.Parent != null)
            {
                TabPage page = c.Parent as TabPage;
                if (page != null)
                {
                    return page;
                }
                return GetTabPageParent(c.Parent);
            }
            return null;
        }
    }
}
