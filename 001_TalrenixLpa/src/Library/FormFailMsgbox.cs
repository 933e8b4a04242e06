/*
 * Shows a topmost fault dialog that keeps a running log of fault messages with the newest entry
 * first. The constructor loads localized label and button text from LpaOps.RM and raises the
 * window above other windows. Each SetMessageText call stamps the message with date, time and wire
 * number, prepends it to a size-bounded StringBuilder and copies the whole buffer into the text
 * box. Pressing OK empties both the text box and the buffer, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Library
{
    public partial class FormFailMsgbox : Form
    {
        /// <summary>
        /// P/Invoke wrapper for user32 SetWindowPos, used here only to change the window's z-order.
        /// </summary>
        private class Win32
        {
            public const Int32 HWND_TOPMOST = -1;
            public const Int32 HWND_NOTOPMOST = -2;
            public const Int32 HWND_BOTTOM = 1;
            public const UInt32 SWP_NOSIZE = 0x0001;
            public const UInt32 SWP_NOMOVE = 0x0002;
            public const UInt32 SWP_SHOWWINDOW = 0x0040;
            [DllImport("user32.dll")]
            public static extern bool SetWindowPos(
                Int32 hWnd,             // window handle
                Int32 hWndInsertAfter,  // placement-order handle
                Int32 X,                // horizontal position
                Int32 Y,                // vertical position
                Int32 cx,               // width
                Int32 cy,               // height
                UInt32 uFlags);         // window positioning flags
        }
        #region Private Member Variables
        private StringBuilder _sb;
        #endregion

        #region Public Methods
        public FormFailMsgbox()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;

            cmdOK.Text = "&" + LpaOps.RM.GetString("CP_OK");
            label1.Text = LpaOps.RM.GetString("msgWireScanfaults");

            this.ShoveToForeground();
            // Initial capacity is 1000 characters and MaxCapacity is 20000; SetMessageText trims
            // before an Insert would go past 20000.
            _sb = new StringBuilder(1000, 20000);
        }

        public void ShoveToForeground()
        {
            // With SWP_NOMOVE and SWP_NOSIZE, the zero position and size arguments are ignored, so
            // only the z-order changes to topmost. Reading Handle creates the window handle if it
            // does not exist yet.
            Win32.SetWindowPos(unchecked((Int32)this.Handle), Win32.HWND_TOPMOST, 0, 0, 0, 0, Win32.SWP_NOMOVE | Win32.SWP_NOSIZE | Win32.SWP_SHOWWINDOW);
        }

        public void ClearMessageText()
        {
            txtFaults.Text = "";
        }

        public void SetMessageText(string message, int wireNo)
        {
            // A call with wire 3 produces a new line, then "<short date>  <long time>  (<LPA_Wire
            // text> 3)", then a new line and the message.
            message = "\r\n" + DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToLongTimeString() +
                "  ("+(LpaOps.RM.GetString("LPA_Wire"))+" "+wireNo.ToString()+")\r\n"+message;
                

            // New entries go in at the front, so dropping the last 5000 characters discards the
            // oldest text. The cut is by character count and can split an entry.
            if ( (_sb.Length + message.Length) > _sb.MaxCapacity)
            {
                _sb.Remove(_sb.Length - 5000, 5000);
            }
            // Inserting at index 0 keeps the latest fault at the top of the text box.
            _sb.Insert(0, message);
            txtFaults.Text = _sb.ToString();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            txtFaults.Text = "";
            // The buffer is emptied as well as the box, so a reused instance starts with no
            // history.
            _sb.Remove(0, _sb.Length);
            this.Close();
        }
        #endregion
    }
}
