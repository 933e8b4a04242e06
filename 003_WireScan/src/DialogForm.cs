/*
 * Builds a settings dialog from a SettingsControlInfo. It places each controller's control in a
 * wire tab, one per set, or places the first one alone in the panel. ShowDialog refreshes every
 * controller and selects the tab of the chosen set before showing. The Defaults button lets
 * tolerance controllers reset themselves; otherwise it asks for confirmation and resets all
 * controllers. The Save button applies the controllers in order and stops at the first one without
 * privileges.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;

namespace WireScan
{
    partial class DialogForm : Form, Talrenix.Utilities.ITranslatable 
    {
        /// <summary>
        /// Each element is cast to Control or UserControl when it is placed, so each must also be
        /// one; a null cast result throws on the following line.
        /// </summary>
        private ILpaController[] _baseControllers;

        public DialogForm( SettingsControlInfo info )
        {
            InitializeComponent();
            Program.SetIcon( this, Properties.Resources.wrench_orange );

            Size = info.Size;
            Height += 20;
            _baseControllers = info.Controls;
            // In wire mode count moves forward once per set, so the array needs at least as many
            // controllers as info.Model.Sets, in the same order.
            int count = 0;

            // Saving is only possible while the model reports a connection.
            _btnSaveAll.Enabled = info.Model.Connected;

            if( info.IsWireSetting ) // if this is for wires, a tabcontrol is needed to separate user controls
            {
                TabControl tab = new TabControl();
                tab.ImageList = _imageList;
                tab.Dock = DockStyle.Fill;
                tab.Parent = _panel;
                tab.Font = new Font( "Trebuchet MS", 12f, FontStyle.Bold );
                foreach( var set in info.Model.Sets )
                {
                    TabPage page = new TabPage( Program.RM.GetString( "image_Wire" ) + set.WireNumber.ToString() );
                    page.ImageIndex = 0;
                    page.Parent = tab;
                    Control c = _baseControllers[count++] as Control;
                    c.Dock = DockStyle.Fill;
                    c.Padding = new Padding( 5 );
                    c.Parent = page;
                }
            }
            else  // if not wire settings, whatever the user control is, add it to the form
            {
                // Only the first controller is shown here, yet refresh, reset and apply still loop
                // over the whole array.
                UserControl uc = _baseControllers[count++] as UserControl;
                uc.Dock = DockStyle.Fill;
                uc.Padding = new Padding( 5 );
                uc.Parent = _panel;
                uc.BorderStyle = BorderStyle.Fixed3D;
            }

            Text = info.Title;

            // Runs after the controls are placed; the button texts depend on how many controllers
            // there are.
            Translate( Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo );
            // A lone controller has its own buttons turned off, so the dialog's Defaults and Save
            // buttons serve it.
            if ( _baseControllers.Length == 1 )
            {
                _baseControllers[0].Controller.ShowButtons = false;
            }
        }
        #region Public Methods
        /// <summary>
        /// Any exception from refreshing, tab selection or showing is reported as invalid
        /// parameters and returns Abort.
        /// </summary>
        public DialogResult ShowDialog( Talrenix.Lpa.Library.LpaSet selectedSet)
        {
            try
            {
                foreach( var bc in _baseControllers )
                {
                    bc.Controller.RefreshData();
                    // The sets are compared by reference, and if several controllers match, the
                    // last one's tab stays selected. Outside wire mode GetTabPage finds no tab and
                    // returns null.
                    if( bc.Controller.LpaSet == selectedSet )
                    {
                        TabPage tp = GetTabPage( bc.Controller.Control );
                        if ( tp != null )
                            ( tp.Parent as TabControl ).SelectedTab = tp;
                    }
                }
                return base.ShowDialog();
            }
            catch
            {
                Messages.InvalidParameters();
                return DialogResult.Abort;
            }
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Walks up the parent chain recursively and returns the nearest TabPage, or null at the
        /// top of the chain.
        /// </summary>
        private System.Windows.Forms.TabPage GetTabPage( Control c )
        {
            if (c.Parent != null)
            {
                TabPage t = c.Parent as TabPage;
                if (t != null)
                    return t;
                else
                    return GetTabPage(c.Parent);
            }
            return null;
        }
        #endregion

        #region Run-time Event Handlers
        public void Translate( Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture )
        {
            _btnCancel.Text = resources.GetString( "form_Cancel" );
            if ( _baseControllers.Length > 1 )
            {
                _btnDefaultsAll.Text = resources.GetString( "form_DefaultsAll" );
                _btnSaveAll.Text = resources.GetString( "form_SaveAll" );
            }
            else
            {
                _btnDefaultsAll.Text = resources.GetString( "dialog_Defaults" );
                _btnSaveAll.Text = resources.GetString( "dialog_Apply" );
            }
        }

        /// <summary>
        /// If any tolerance controller exists, its own OnDefaults takes over and no prompt appears.
        /// Otherwise the prompt text comes from the first controller's key, and only Yes resets.
        /// </summary>
        private void OnResetDefaults( object sender, EventArgs e )
        {
            if ( !ResetToleranceCheck() )
            {
                if ( MessageBox.Show( Program.RM.GetString( _baseControllers[0].Controller.ResetMsgKey ), "WireScan.NET", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question ) == DialogResult.Yes )
                {
                    foreach ( var bc in _baseControllers )
                    {
                        bc.Controller.ResetDefaults();
                    }
                }
            }
        }

        /// <summary>
        /// Calls OnDefaults on every ToleranceController and returns true if at least one was
        /// found.
        /// </summary>
        private bool ResetToleranceCheck()
        {
            bool result = false;
            foreach (var bc in _baseControllers)
            {
                ToleranceController tc = bc.Controller as ToleranceController;
                if (tc != null)
                {
                    tc.OnDefaults();
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Controllers applied before an unauthorized one keep their changes. Because the button's
        /// DialogResult is OK, the dialog still closes with OK after this returns.
        /// </summary>
        private void OnApplySettings( object sender, EventArgs e )
        {
            foreach( var bc in _baseControllers )
            {
				if ( bc.Controller.HasPrivileges )
				{
					bc.Controller.Apply();
				}
				else
				{
					Program.AnalyzeErrorCode( ErrorCode.Unauthorized );
					return;
				}
            }
        }
        #endregion
    }
}
