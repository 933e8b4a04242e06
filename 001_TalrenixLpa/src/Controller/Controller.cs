/*
 * Base for settings panels that edit device values. A subclass gets its control fields filled from
 * a parent control and implements four hooks: RefreshData loads stored values, ResetDefaults loads
 * defaults without writing, Apply queues and sends writes, and Translate sets its texts. It is
 * backed by either an LpaModel or an LpaSet, and the LpaModel property resolves whichever one was
 * given. The Apply button is enabled only while the model's status poll reports success, and the
 * poll subscription is dropped when the parent is disposed. Apply errors reach listeners through
 * ErrorCodeOnApply via TriggerErrorOnApply.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
  public abstract class Controller : ITranslatable, IDisposable
  {
    private EventHandler<ErrorCodeEventArgs> _errorCodeOnApply;
    protected Button _btnApply;
    protected Button _btnDefaults;
    protected LpaModel _model;
    protected LpaSet _set;
    protected Control _parent;
    private string _resetkey;

    public event EventHandler<ErrorCodeEventArgs> ErrorCodeOnApply
    {
      // Adds the handler with a compare-and-swap loop. If another thread changes the delegate
      // between the read and the exchange, the combine is retried against the new value, so no
      // handler is lost without a lock.
      add
      {
        EventHandler<ErrorCodeEventArgs> eventHandler = _errorCodeOnApply;
        EventHandler<ErrorCodeEventArgs> comparand;
        do
        {
          comparand = eventHandler;
          EventHandler<ErrorCodeEventArgs> handler = (EventHandler<ErrorCodeEventArgs>) Delegate.Combine(comparand, value);
          eventHandler = Interlocked.CompareExchange(ref _errorCodeOnApply, handler, comparand);
        }
        while (eventHandler != comparand);
      }
      remove
      {
        EventHandler<ErrorCodeEventArgs> eventHandler = _errorCodeOnApply;
        EventHandler<ErrorCodeEventArgs> comparand;
        do
        {
          comparand = eventHandler;
          EventHandler<ErrorCodeEventArgs> handler = (EventHandler<ErrorCodeEventArgs>) Delegate.Remove(comparand, value);
          eventHandler = Interlocked.CompareExchange(ref _errorCodeOnApply, handler, comparand);
        }
        while (eventHandler != comparand);
      }
    }

    protected ErrorCode TriggerErrorOnApply(ErrorCode ec)
    {
      // Raises the event only for real errors, and returns the code unchanged so callers can test
      // it in the same expression.
      if (_errorCodeOnApply != null && ec != ErrorCode.None)
        _errorCodeOnApply(this, new ErrorCodeEventArgs(ec));
      return ec;
    }

    protected Controller(LpaModel model, Control parent)
      : this(model, parent, false)
    {
    }

    protected Controller(LpaModel model, Control parent, bool showButtons)
    {
      _model = model;
      Initialize(parent, showButtons);
    }

    protected Controller(LpaSet set, Control parent)
      : this(set, parent, false)
    {
    }

    protected Controller(LpaSet set, Control parent, bool showButtons)
    {
      _set = set;
      Initialize(parent, showButtons);
    }

    private void Initialize(Control parent, bool showButtons)
    {
      // This runs first because the rest of this method and the subclass constructors read control
      // fields that no shown code assigns otherwise.
      ReflectionCache.SetFields(this, parent);
      // Mono draws a right-aligned NumericUpDown's text under its spin buttons, so there the
      // panel's boxes show their values from the left.
      if (Type.GetType("Mono.Runtime") != null)
        AlignLeft(parent);
      _parent = parent;
      // Disposing the parent disposes the controller, which unsubscribes it from StatusPoll.
      _parent.Disposed += (sender, e) => Dispose();
      if (_btnApply != null)
      {
        _btnApply.Click += OnApply;
        _btnApply.Visible = showButtons;
        // The button starts from the current connection state until the next status poll updates
        // it.
        _btnApply.Enabled = LpaModel.Connected;
      }
      if (_btnDefaults != null)
      {
        _btnDefaults.Click += OnDefaults;
        _btnDefaults.Visible = showButtons;
      }
      LpaModel.StatusPoll += OnModelStatusPoll;
    }

    private static void AlignLeft(Control parent)
    {
      foreach (Control c in parent.Controls)
      {
        // Recurses into every child that is not a NumericUpDown, so boxes nested in group boxes or
        // panels are reached too.
        NumericUpDown num = c as NumericUpDown;
        if (num != null)
          num.TextAlign = HorizontalAlignment.Left;
        else
          AlignLeft(c);
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // Removing the handler stops the model's event from keeping this controller and its controls
      // reachable.
      if (LpaModel != null)
        LpaModel.StatusPoll -= OnModelStatusPoll;
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    private void OnModelStatusPoll(object sender, PollStatus value)
    {
      if (_btnApply == null)
        return;
      // Polls can arrive off the UI thread, so the call is re-posted to the parent's thread before
      // it touches the button.
      if (_parent.InvokeRequired)
        _parent.BeginInvoke(new TypedEventHandler<PollStatus>(OnModelStatusPoll), new object[2]{ sender, value });
      else
        _btnApply.Enabled = value == PollStatus.Success;
    }

    protected virtual void OnApply(object sender, EventArgs e)
    {
      Apply();
    }

    protected virtual void OnDefaults(object sender, EventArgs e)
    {
      ResetDefaults();
    }

    public LpaModel LpaModel
    {
      get
      {
        if (_model != null)
          return _model;
        else
          return _set.LpaModel;
      }
    }

    public LpaSet LpaSet
    {
      get
      {
        return _set;
      }
      set
      {
        _set = value;
      }
    }

    public Control Control
    {
      get
      {
        return _parent;
      }
    }

    public abstract void RefreshData();

    public abstract void ResetDefaults();

    public void Apply()
    {
      // Passes false for both spawnThread and quietly; the Apply button reaches this through
      // OnApply.
      Apply(false, false);
    }

    public abstract void Apply(bool spawnThread, bool quietly);

    public bool ShowButtons
    {
      get
      {
        if (_btnApply == null)
          return false;
        else
          return _btnApply.Visible;
      }
      set
      {
        if (_btnApply != null)
          _btnApply.Visible = value;
        if (_btnDefaults == null)
          return;
        _btnDefaults.Visible = value;
      }
    }

    public string ResetMsgKey
    {
      get
      {
        return _resetkey;
      }
      protected set
      {
        _resetkey = value;
      }
    }

    public abstract bool HasPrivileges { get; }

    public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
    {
      if (_btnApply != null)
        _btnApply.Text = resources.GetString("dialog_Apply", culture);
      if (_btnDefaults != null)
        _btnDefaults.Text = resources.GetString("dialog_Defaults", culture);
      Translate(resources);
    }

    protected abstract void Translate(ResourceManager resources);

    protected static void SetValue(NumericUpDown num, decimal value, decimal defaultvalue)
    {
      // An out-of-range value falls back to the default instead of throwing; for example, 0.5 in a
      // 1 to 80 box becomes the default.
      if (value < num.Minimum || value > num.Maximum)
        value = defaultvalue;
      num.Value = value;
    }

    public static void AddTolerances(ComboBox box, string sep, int count, char c, string suffix, float interval, int lowerLimit, int upperLimit)
    {
      // With the Sollerio option, millimetre items carry no unit suffix.
      if (LpaOptions.Sollerio && suffix == "mm")
        suffix = "";
      // Each index times interval is split at the invariant-culture point, and the fraction is
      // padded to count characters. With interval 0.5, sep ".", count 2, c '0' and suffix "mm",
      // index 3 gives "1.50mm" and index 2 gives "1.00mm".
      for (int index = lowerLimit; index <= upperLimit; ++index)
      {
        float f = index * interval;
        string[] strArray = f.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
        if (strArray.Length == 1)
          box.Items.Add(strArray[0] + sep + "".PadRight(count, c) + suffix);
        else
          box.Items.Add(strArray[0] + sep + strArray[1].PadRight(count, c) + suffix);
      }
    }

    protected static void SetIndex(ComboBox box, int value, int defaultValue)
    {
      // Values are 1-based item numbers; 0 or anything past the end of the list selects the item
      // for defaultValue instead.
      int index = value - 1;
      if (index < 0 || index >= box.Items.Count)
        index = defaultValue - 1;
      box.SelectedIndex = index;
    }

    protected void SetNumbericUpDown(NumericUpDown num, decimal increment, decimal minimum, decimal maximum, int decimalplaces)
    {
      num.Increment = increment;
      num.Minimum = minimum;
      num.Maximum = maximum;
      num.DecimalPlaces = decimalplaces;
      // The increment is kept in Tag so the shared Validating handler can snap values to it.
      num.Tag = increment;
      num.Validating += OnNumberUpDownValidating;
    }

    private static void OnNumberUpDownValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      NumericUpDown numericUpDown = sender as NumericUpDown;
      decimal increment = (decimal) numericUpDown.Tag;
      // Snaps down to a multiple of the increment and then clamps to the range; 2.3 with increment
      // 0.125 leaves a remainder of 0.05 and becomes 2.25.
      decimal remainder = numericUpDown.Value % increment;
      decimal snapped = numericUpDown.Value - remainder;
      if (snapped < numericUpDown.Minimum)
        snapped = numericUpDown.Minimum;
      if (snapped > numericUpDown.Maximum)
        snapped = numericUpDown.Maximum;
      numericUpDown.Value = snapped;
    }

    protected Binding GetBinding(string properyName, object dataSource, string dataMember)
    {
      return new Binding(properyName, dataSource, dataMember);
    }

    protected void InitializeBindings()
    {
    }
  }
}
