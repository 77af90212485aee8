// Stand-in for AutoItX3Lib (AutoIt's desktop automation, a Windows COM library): the reservation
// terminal is not here, so WinExists sees only this program's own open windows, and what would be
// activated, focused, clicked or typed is appended to AutoItX3.log in the working directory, one
// line per call.
using System;
using System.IO;
using System.Windows.Forms;

namespace AutoItX3Lib
{
    public class AutoItX3Class
    {
        public const string LogFile = "AutoItX3.log";

        private static void Write(string line)
        {
            File.AppendAllText(Path.Combine(Environment.CurrentDirectory, LogFile), line + Environment.NewLine);
        }

        public int AutoItSetOption(string option, int value)
        {
            return 1;
        }

        /// <summary>1 when an open window of this program has a title starting with title, else 0.</summary>
        public int WinExists(string title, string text)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Visible && form.Text.StartsWith(title))
                    return 1;
            }
            return 0;
        }

        public void WinActivate(string title, string text)
        {
            Write("WinActivate " + title);
        }

        public void ControlFocus(string title, string text, string control)
        {
            Write("ControlFocus " + title + " " + control);
        }

        public int ControlClick(string title, string text, string control, string button, int clicks, int x, int y)
        {
            Write("ControlClick " + title + " " + control + " " + button + " " + clicks);
            return 1;
        }

        public void Send(string keys, int mode)
        {
            Write("Send " + keys);
        }
    }
}
