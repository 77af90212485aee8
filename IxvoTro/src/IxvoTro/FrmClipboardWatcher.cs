using System;
using System.Windows.Forms;

namespace IxvoTro
{
    /// <summary>
    /// Watches the clipboard and opens passenger entry for newly copied text that holds the key.
    /// It watches from creation on, whether or not it is shown.
    /// </summary>
    public class FrmClipboardWatcher : Form
    {
        private readonly string key;
        private readonly Timer timer = new Timer { Interval = 1000 };
        private string lastText;

        public FrmClipboardWatcher(string key)
        {
            this.key = key ?? string.Empty;
            lastText = Clipboard.GetText();
            timer.Tick += (s, e) => CheckClipboard();
            timer.Start();
        }

        /// <summary>
        /// Opens TicketPrinterForm(text) when the clipboard text changed and holds the key.
        /// </summary>
        public void CheckClipboard()
        {
            string text = Clipboard.GetText();
            if (text == lastText)
                return;
            lastText = text;
            if (!string.IsNullOrEmpty(text) && text.Contains(key))
            {
                new TicketPrinterForm(text).Show();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
