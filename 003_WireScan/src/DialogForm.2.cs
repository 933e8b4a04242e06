/*
 * Builds a settings dialog around the controls in a SettingsControlInfo: one tab per wire set, or
 * a single control filling the panel. ShowDialog refreshes every controller and selects the tab
 * holding the chosen set before showing the form. The bottom buttons either reset defaults, with
 * tolerance controllers taking priority, or apply each controller's settings while the user has
 * privileges.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan
{
  internal partial class DialogForm : Form, ITranslatable
  {
    private ILpaController[] _baseControllers;

    public DialogForm(SettingsControlInfo info)
    {
      InitializeComponent();

      Program.SetIcon(this, WireScan.Properties.Resources.wrench_orange);
      this.Size = info.Size;
      this.Height += 20;
      _baseControllers = info.Controls;

      int i = 0;
      // Saving is allowed only while the model reports a connection. This is read once here and is
      // not updated later in this form.
      _btnSaveAll.Enabled = info.Model.Connected;
      if (info.IsWireSetting)
      {
        TabControl tabConrol = new TabControl();
        tabConrol.ImageList = _imageList;
        tabConrol.Dock = DockStyle.Fill;
        tabConrol.Parent = _panel;
        tabConrol.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
        foreach (LpaSet set in info.Model.Sets)
        {
          TabPage tabPage = new TabPage(Program.RM.GetString("image_Wire") + set.WireNumber);
          tabPage.ImageIndex = 0;
          tabPage.Parent = tabConrol;
          // The nth set is paired with the nth entry of info.Controls, so that array needs at
          // least one Control per set in the same order. Otherwise the index or the cast throws.
          Control ctr = (Control)_baseControllers[i++];
          ctr.Dock = DockStyle.Fill;
          ctr.Padding = new Padding(5);
          ctr.Parent = tabPage;
        }
      }
      else
      {
        // In this layout only the first entry is shown, and it must be a UserControl for the cast
        // to succeed.
        UserControl ctr = (UserControl)_baseControllers[i++];
        ctr.Dock = DockStyle.Fill;
        ctr.Padding = new Padding(5);
        ctr.Parent = _panel;
        ctr.BorderStyle = BorderStyle.Fixed3D;
      }

      this.Text = info.Title;
      Translate(Program.RM, ResourceManager.CultureInfo);

      // With one controller, this dialog's buttons act for it and are relabelled Defaults and
      // Apply in Translate, so the controller's own buttons are hidden.
      if (_baseControllers.Length == 1)
      {
        _baseControllers[0].Controller.ShowButtons = false;
      }
    }

    /// <summary>
    /// Sets are matched by reference to selectedSet. Any exception during refresh or display is
    /// reported through Messages.InvalidParameters, and the method then returns Abort.
    /// </summary>
    public DialogResult ShowDialog(LpaSet selectedSet)
    {
      try
      {
        foreach (ILpaController c in _baseControllers)
        {
          c.Controller.RefreshData();
          if (c.Controller.LpaSet == selectedSet)
          {
            // In the single-control layout no TabPage is among the parents, so nothing is
            // selected.
            TabPage tabPage = GetTabPage(c.Controller.Control);
            if (tabPage != null)
            {
              TabControl tabControl = (TabControl)tabPage.Parent;
              tabControl.SelectedTab = tabPage;
            }
          }
        }
        return base.ShowDialog();
      }
      catch
      {
        Messages.InvalidParameters();
      }
      return DialogResult.Abort;
    }

    /// <summary>
    /// Walks up the parent chain and returns the first TabPage found, or null if the chain ends
    /// first.
    /// </summary>
    private TabPage GetTabPage(Control c)
    {
      if (c.Parent != null)
      {
        if (c.Parent is TabPage)
        {
          return (TabPage)c.Parent;
        }
        else
        {
          return GetTabPage(c.Parent);
        }
      }
      return null;
    }

    public void Translate(ResourceManager resources, CultureInfo culture)
    {
      _btnCancel.Text = resources.GetString("form_Cancel");
      if (_baseControllers.Length > 1)
      {
        _btnDefaultsAll.Text = resources.GetString("form_DefaultsAll");
        _btnSaveAll.Text = resources.GetString("form_SaveAll");
      }
      else
      {
        _btnDefaultsAll.Text = resources.GetString("dialog_Defaults");
        _btnSaveAll.Text = resources.GetString("dialog_Apply");
      }
    }

    private void OnResetDefaults(object sender, EventArgs e)
    {
      // If any tolerance controller exists, its OnDefaults handles the reset and no prompt is
      // shown, so the other controllers are not reset.
      if (!ResetToleranceCheck())
      {
        // The prompt text comes from the first controller. Only Yes resets; No and Cancel leave
        // everything unchanged.
        if (MessageBox.Show(Program.RM.GetString(_baseControllers[0].Controller.ResetMsgKey),
          "WireScan.NET", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          foreach(ILpaController c in _baseControllers)
            c.Controller.ResetDefaults();
        }
      }
    }

    private bool ResetToleranceCheck()
    {
      bool toleranceChecked = false;
      foreach (ILpaController c in _baseControllers)
      {
        ToleranceController controller = c.Controller as ToleranceController;
        if (controller != null)
        {
          controller.OnDefaults();
          toleranceChecked = true;
        }
      }
      return toleranceChecked;
    }

    private void OnApplySettings(object sender, EventArgs e)
    {
      foreach (ILpaController c in _baseControllers)
      {
        // The loop stops at the first controller without privileges. Earlier controllers have
        // already applied, and later ones are skipped, yet the button's OK result still closes the
        // dialog.
        if (c.Controller.HasPrivileges)
        {
          c.Controller.Apply();
        }
        else
        {
          WireScan.Program.AnalyzeErrorCode(ErrorCode.RequiresLogin);
          break;
        }
      }
    }
  }
}
