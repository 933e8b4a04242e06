namespace WireScan
{
    partial class MemoryViewerForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Empty: the DebugControl is added by the constructor, which needs the model. The size
        /// and the untranslated title follow Program.GenerateMemoryReader's form.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MemoryViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 462);
            this.Name = "MemoryViewerForm";
            this.Text = "Dynamic Memory Reader";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
