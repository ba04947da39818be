/*
 * Covers the screen with a maximized, borderless, topmost black overlay at 80% opacity and makes
 * the given form its owned window, returning the overlay for the caller to close.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DataModel.Background_Form_Classes
{
    public static class BackgroundFormData
    {
        public static Form Background(Form _frm)
        {
            Form form = new Form();
            form.StartPosition = FormStartPosition.Manual;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Opacity = 0.8;
            form.BackColor = Color.Black;
            form.WindowState = FormWindowState.Maximized;
            form.TopMost = true;
            form.ShowInTaskbar = false;
            form.Show();
            // An owned form always stays in front of its owner, so this keeps _frm visible above
            // the topmost overlay.
            _frm.Owner = form;
            return form;
        }
    }
}
