using System.Drawing;
using System.Windows.Forms;

namespace ComicReader
{
    /// <summary>
    /// The program's buttons: Back, FS and Next on screen, and those of the preferences. It draws
    /// its own face: laid out at 192 DPI, the buttons are 20 pixels high at 96 DPI, and Mono leaves
    /// a button's text out where it doesn't fit inside the border.
    /// </summary>
    public class PDAButton : Button
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Raised);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
