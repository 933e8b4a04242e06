/*
 * A Windows Forms user control that shows a column of privilege check boxes inside a titled group
 * box. The constructor builds the controls, then creates a UserController bound to this control,
 * then applies the current translation. Translate hands the resources to the controller before
 * setting the group title. ShowUpg45292_H shows or hides three of the boxes.
 */
using System.Text;
using System.Windows.Forms;

using Talrenix.Lpa.Controller;

namespace WireScan.Users
{
    public class UserPrivilegesControl : UserControl, Talrenix.Utilities.ITranslatable
    {
        UserController _c;
        public UserController Controller { get { return _c; } }

        private System.ComponentModel.IContainer components = null;
        private CheckBox _chkLearn;
        private CheckBox _chkLearnSettings;
        private CheckBox _chkTolerances;
        private CheckBox _chkCcdSettings;
        private CheckBox _chkInterfaceSettings;
        private CheckBox _chkMachineCapacity;
        private CheckBox _chkClearCountersTrends;
        private CheckBox _chkChangeConnection;
        private CheckBox _chkProfileLoad;
        private CheckBox _chkProfileCreate;
        private CheckBox _chkLogCreate;
        private CheckBox _chkLogAppend;
        private CheckBox _chkColorEditor;
        private GroupBox _grpTitle;
        private CheckBox _chkPopups;
        private CheckBox _chkLogCfg;
        private CheckBox _chkEnableLPA;
        private CheckBox _chkConfigEmail;
        private CheckBox _chkAddRemoveDevice;

        public UserPrivilegesControl()
        {
            InitializeComponent();

            // This runs after InitializeComponent and before Translate, because Translate calls
            // through _c and would throw a null reference if run first.
            _c = new UserController(this, true);

            Translate(Program.RM,Talrenix.Utilities.ResourceManager.CultureInfo);
        }

        //Begin ITranslate

        #region Interface ITranslate Members

        public void Translate(Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
            _grpTitle.Text = resources.GetString("users_Title");
        }

        #endregion

        //Start 45292

        public void ShowUpg45292_H(bool show)
        {
            // Only these three boxes change. They are the last ones added to the flow panel, so
            // hiding them leaves the others in place.
            _chkConfigEmail.Visible = show;
            _chkEnableLPA.Visible = show;
            _chkLogCfg.Visible = show;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The flow panel is top-down and docked in the group box, so boxes stack in the order they
        /// are added. That order differs from TabIndex: _chkAddRemoveDevice is added eighth but has
        /// TabIndex 18.
        /// </summary>
        private void InitializeComponent()
        {
            this._chkLearn = new System.Windows.Forms.CheckBox();
            this._chkLearnSettings = new System.Windows.Forms.CheckBox();
            this._chkTolerances = new System.Windows.Forms.CheckBox();
            this._chkCcdSettings = new System.Windows.Forms.CheckBox();
            this._chkInterfaceSettings = new System.Windows.Forms.CheckBox();
            this._chkMachineCapacity = new System.Windows.Forms.CheckBox();
            this._chkClearCountersTrends = new System.Windows.Forms.CheckBox();
            this._chkChangeConnection = new System.Windows.Forms.CheckBox();
            this._chkProfileLoad = new System.Windows.Forms.CheckBox();
            this._chkProfileCreate = new System.Windows.Forms.CheckBox();
            this._chkLogCreate = new System.Windows.Forms.CheckBox();
            this._chkLogAppend = new System.Windows.Forms.CheckBox();
            this._chkColorEditor = new System.Windows.Forms.CheckBox();
            this._chkPopups = new System.Windows.Forms.CheckBox();
            this._chkLogCfg = new System.Windows.Forms.CheckBox();
            this._chkEnableLPA = new System.Windows.Forms.CheckBox();
            this._chkConfigEmail = new System.Windows.Forms.CheckBox();
            this._grpTitle = new System.Windows.Forms.GroupBox();
            this._chkAddRemoveDevice = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.FlowLayoutPanel flow = new System.Windows.Forms.FlowLayoutPanel();
            flow.SuspendLayout();
            this._grpTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // flow
            // 
            flow.Controls.Add(this._chkLearn);
            flow.Controls.Add(this._chkLearnSettings);
            flow.Controls.Add(this._chkTolerances);
            flow.Controls.Add(this._chkCcdSettings);
            flow.Controls.Add(this._chkInterfaceSettings);
            flow.Controls.Add(this._chkMachineCapacity);
            flow.Controls.Add(this._chkClearCountersTrends);
            flow.Controls.Add(this._chkAddRemoveDevice);
            flow.Controls.Add(this._chkChangeConnection);
            flow.Controls.Add(this._chkProfileLoad);
            flow.Controls.Add(this._chkProfileCreate);
            flow.Controls.Add(this._chkLogCreate);
            flow.Controls.Add(this._chkLogAppend);
            flow.Controls.Add(this._chkColorEditor);
            flow.Controls.Add(this._chkPopups);
            flow.Controls.Add(this._chkLogCfg);
            flow.Controls.Add(this._chkEnableLPA);
            flow.Controls.Add(this._chkConfigEmail);
            flow.Dock = System.Windows.Forms.DockStyle.Fill;
            flow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flow.Location = new System.Drawing.Point(3, 22);
            flow.Name = "flow";
            flow.Size = new System.Drawing.Size(659, 490);
            flow.TabIndex = 14;
            // 
            // _chkLearn
            // 
            this._chkLearn.AutoSize = true;
            this._chkLearn.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkLearn.Location = new System.Drawing.Point(3, 3);
            this._chkLearn.Name = "_chkLearn";
            this._chkLearn.Size = new System.Drawing.Size(60, 22);
            this._chkLearn.TabIndex = 0;
            this._chkLearn.Text = "Learn";
            this._chkLearn.UseVisualStyleBackColor = true;
            // 
            // _chkLearnSettings
            // 
            this._chkLearnSettings.AutoSize = true;
            this._chkLearnSettings.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkLearnSettings.Location = new System.Drawing.Point(3, 31);
            this._chkLearnSettings.Name = "_chkLearnSettings";
            this._chkLearnSettings.Size = new System.Drawing.Size(112, 22);
            this._chkLearnSettings.TabIndex = 1;
            this._chkLearnSettings.Text = "Learn Settings";
            this._chkLearnSettings.UseVisualStyleBackColor = true;
            // 
            // _chkTolerances
            // 
            this._chkTolerances.AutoSize = true;
            this._chkTolerances.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkTolerances.Location = new System.Drawing.Point(3, 59);
            this._chkTolerances.Name = "_chkTolerances";
            this._chkTolerances.Size = new System.Drawing.Size(387, 22);
            this._chkTolerances.TabIndex = 2;
            this._chkTolerances.Text = "Inspection Requirement, Tolerances, Advanced Wire Settings";
            // 
            // _chkCcdSettings
            // 
            this._chkCcdSettings.AutoSize = true;
            this._chkCcdSettings.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkCcdSettings.Location = new System.Drawing.Point(3, 87);
            this._chkCcdSettings.Name = "_chkCcdSettings";
            this._chkCcdSettings.Size = new System.Drawing.Size(103, 22);
            this._chkCcdSettings.TabIndex = 3;
            this._chkCcdSettings.Text = "CCD Settings";
            this._chkCcdSettings.UseVisualStyleBackColor = true;
            // 
            // _chkInterfaceSettings
            // 
            this._chkInterfaceSettings.AutoSize = true;
            this._chkInterfaceSettings.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkInterfaceSettings.Location = new System.Drawing.Point(3, 115);
            this._chkInterfaceSettings.Name = "_chkInterfaceSettings";
            this._chkInterfaceSettings.Size = new System.Drawing.Size(132, 22);
            this._chkInterfaceSettings.TabIndex = 4;
            this._chkInterfaceSettings.Text = "Interface Settings";
            this._chkInterfaceSettings.UseVisualStyleBackColor = true;
            // 
            // _chkMachineCapacity
            // 
            this._chkMachineCapacity.AutoSize = true;
            this._chkMachineCapacity.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkMachineCapacity.Location = new System.Drawing.Point(3, 143);
            this._chkMachineCapacity.Name = "_chkMachineCapacity";
            this._chkMachineCapacity.Size = new System.Drawing.Size(129, 22);
            this._chkMachineCapacity.TabIndex = 5;
            this._chkMachineCapacity.Text = "Machine Capacity";
            this._chkMachineCapacity.UseVisualStyleBackColor = true;
            // 
            // _chkClearCountersTrends
            // 
            this._chkClearCountersTrends.AutoSize = true;
            this._chkClearCountersTrends.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkClearCountersTrends.Location = new System.Drawing.Point(3, 171);
            this._chkClearCountersTrends.Name = "_chkClearCountersTrends";
            this._chkClearCountersTrends.Size = new System.Drawing.Size(183, 22);
            this._chkClearCountersTrends.TabIndex = 6;
            this._chkClearCountersTrends.Text = "Clear Counters And Trends";
            this._chkClearCountersTrends.UseVisualStyleBackColor = true;
            // 
            // _chkChangeConnection
            // 
            this._chkChangeConnection.AutoSize = true;
            this._chkChangeConnection.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkChangeConnection.Location = new System.Drawing.Point(3, 227);
            this._chkChangeConnection.Name = "_chkChangeConnection";
            this._chkChangeConnection.Size = new System.Drawing.Size(92, 22);
            this._chkChangeConnection.TabIndex = 7;
            this._chkChangeConnection.Text = "Connection";
            this._chkChangeConnection.UseVisualStyleBackColor = true;
            // 
            // _chkProfileLoad
            // 
            this._chkProfileLoad.AutoSize = true;
            this._chkProfileLoad.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkProfileLoad.Location = new System.Drawing.Point(3, 255);
            this._chkProfileLoad.Name = "_chkProfileLoad";
            this._chkProfileLoad.Size = new System.Drawing.Size(97, 22);
            this._chkProfileLoad.TabIndex = 8;
            this._chkProfileLoad.Text = "Load Profile";
            this._chkProfileLoad.UseVisualStyleBackColor = true;
            // 
            // _chkProfileCreate
            // 
            this._chkProfileCreate.AutoSize = true;
            this._chkProfileCreate.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkProfileCreate.Location = new System.Drawing.Point(3, 283);
            this._chkProfileCreate.Name = "_chkProfileCreate";
            this._chkProfileCreate.Size = new System.Drawing.Size(108, 22);
            this._chkProfileCreate.TabIndex = 9;
            this._chkProfileCreate.Text = "Create Profile";
            this._chkProfileCreate.UseVisualStyleBackColor = true;
            // 
            // _chkLogCreate
            // 
            this._chkLogCreate.AutoSize = true;
            this._chkLogCreate.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkLogCreate.Location = new System.Drawing.Point(3, 311);
            this._chkLogCreate.Name = "_chkLogCreate";
            this._chkLogCreate.Size = new System.Drawing.Size(116, 22);
            this._chkLogCreate.TabIndex = 10;
            this._chkLogCreate.Text = "Create Log File";
            this._chkLogCreate.UseVisualStyleBackColor = true;
            // 
            // _chkLogAppend
            // 
            this._chkLogAppend.AutoSize = true;
            this._chkLogAppend.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkLogAppend.Location = new System.Drawing.Point(3, 339);
            this._chkLogAppend.Name = "_chkLogAppend";
            this._chkLogAppend.Size = new System.Drawing.Size(120, 22);
            this._chkLogAppend.TabIndex = 11;
            this._chkLogAppend.Text = "Append Log File";
            this._chkLogAppend.UseVisualStyleBackColor = true;
            // 
            // _chkColorEditor
            // 
            this._chkColorEditor.AutoSize = true;
            this._chkColorEditor.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkColorEditor.Location = new System.Drawing.Point(3, 367);
            this._chkColorEditor.Name = "_chkColorEditor";
            this._chkColorEditor.Size = new System.Drawing.Size(96, 22);
            this._chkColorEditor.TabIndex = 13;
            this._chkColorEditor.Text = "Color Editor";
            this._chkColorEditor.UseVisualStyleBackColor = true;
            // 
            // _chkPopups
            // 
            this._chkPopups.AutoSize = true;
            this._chkPopups.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkPopups.Location = new System.Drawing.Point(3, 395);
            this._chkPopups.Name = "_chkPopups";
            this._chkPopups.Size = new System.Drawing.Size(99, 22);
            this._chkPopups.TabIndex = 14;
            this._chkPopups.Text = "Hide Popups";
            this._chkPopups.UseVisualStyleBackColor = true;
            // 
            // _chkLogCfg
            // 
            this._chkLogCfg.AutoSize = true;
            this._chkLogCfg.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkLogCfg.Location = new System.Drawing.Point(3, 423);
            this._chkLogCfg.Name = "_chkLogCfg";
            this._chkLogCfg.Size = new System.Drawing.Size(157, 22);
            this._chkLogCfg.TabIndex = 15;
            this._chkLogCfg.Text = "Logging Configuration";
            this._chkLogCfg.UseVisualStyleBackColor = true;
            // 
            // _chkEnableLPA
            // 
            this._chkEnableLPA.AutoSize = true;
            this._chkEnableLPA.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkEnableLPA.Location = new System.Drawing.Point(3, 451);
            this._chkEnableLPA.Name = "_chkEnableLPA";
            this._chkEnableLPA.Size = new System.Drawing.Size(140, 22);
            this._chkEnableLPA.TabIndex = 16;
            this._chkEnableLPA.Text = "Enable/Disable LPA";
            this._chkEnableLPA.UseVisualStyleBackColor = true;
            // 
            // _chkConfigEmail
            // 
            this._chkConfigEmail.AutoSize = true;
            this._chkConfigEmail.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkConfigEmail.Location = new System.Drawing.Point(396, 3);
            this._chkConfigEmail.Name = "_chkConfigEmail";
            this._chkConfigEmail.Size = new System.Drawing.Size(220, 22);
            this._chkConfigEmail.TabIndex = 17;
            this._chkConfigEmail.Text = "Setup Profile Alert Email Account";
            this._chkConfigEmail.UseVisualStyleBackColor = true;
            // 
            // _grpTitle
            // 
            this._grpTitle.Controls.Add(flow);
            this._grpTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpTitle.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpTitle.Location = new System.Drawing.Point(0, 0);
            this._grpTitle.Name = "_grpTitle";
            this._grpTitle.Size = new System.Drawing.Size(665, 515);
            this._grpTitle.TabIndex = 15;
            this._grpTitle.TabStop = false;
            this._grpTitle.Text = "Privilege to Change/Edit/Access";
            // 
            // _chkAddRemoveDevice
            // 
            this._chkAddRemoveDevice.AutoSize = true;
            this._chkAddRemoveDevice.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkAddRemoveDevice.Location = new System.Drawing.Point(3, 199);
            this._chkAddRemoveDevice.Name = "_chkAddRemoveDevice";
            this._chkAddRemoveDevice.Size = new System.Drawing.Size(159, 22);
            this._chkAddRemoveDevice.TabIndex = 18;
            this._chkAddRemoveDevice.Text = "Add or Remove Device";
            this._chkAddRemoveDevice.UseVisualStyleBackColor = true;
            // 
            // UserPrivilegesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grpTitle);
            this.Name = "UserPrivilegesControl";
            this.Size = new System.Drawing.Size(665, 515);
            flow.ResumeLayout(false);
            flow.PerformLayout();
            this._grpTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
