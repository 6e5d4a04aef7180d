/*
 * Reads and writes a device name through USB_GetName and USB_SetName, with tbName as the text on
 * screen, and Main starts the setup form.
 */
namespace EWSet
{
    using System;
    using System.Text;
    using System.Windows.Forms;

    public partial class frmSetup : Form
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new frmSetup());
        }

        /// <summary>
        /// Fills a 32-byte buffer for the device behind pHand and keeps the text before the first
        /// zero byte; a nonzero return code is shown to the user, but the buffer is still decoded
        /// and put in tbName.
        /// </summary>
        private unsafe string getName(int pHand)
        {
            string ret;
            lock (this)
            {
                byte[] buf = new byte[32];
                int rc;
                // buf is pinned for the native call, which is given buf.Length as the buffer size.
                fixed (byte* p = buf)
                {
                    rc = USB_GetName(pHand, p, buf.Length);
                }
                if (rc != 0)
                {
                    MessageBox.Show("USB_GetName error: " + rc.ToString());
                }
                ret = Encoding.ASCII.GetString(buf).Split('\0')[0];
                this.tbName.Text = ret;
            }
            return ret;
        }

        private unsafe void setName(int pHand)
        {
            // A zero byte is added so the native side gets a terminated ASCII string; characters
            // outside ASCII become question marks.
            byte[] buf = Encoding.ASCII.GetBytes(this.tbName.Text + "\0");
            int rc;
            fixed (byte* p = buf)
            {
                rc = USB_SetName(pHand, p);
            }
            if (rc != 0)
            {
                MessageBox.Show("USB_SetName error: " + rc.ToString());
            }
        }
    }
}
