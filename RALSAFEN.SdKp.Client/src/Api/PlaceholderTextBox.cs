using System;
using System.Drawing;
using System.Windows.Forms;

namespace RALSAFEN.SdKp.Client.Api
{
    /// <summary>
    /// A TextBox that shows PlaceholderText in grey while it is empty. Text never holds the
    /// placeholder.
    /// </summary>
    public class PlaceholderTextBox : TextBox
    {
        private string _PlaceholderText = string.Empty;

        public string PlaceholderText
        {
            get { return _PlaceholderText; }
            set { _PlaceholderText = value ?? string.Empty; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT: the placeholder is drawn over the empty box after the control painted it.
            if (m.Msg == 0x000F && TextLength == 0 && !string.IsNullOrEmpty(_PlaceholderText))
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, _PlaceholderText, Font, ClientRectangle, SystemColors.GrayText,
                        TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
                }
            }
        }
    }
}
