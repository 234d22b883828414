// Stand-in for the maker's PrinoVex.Gadgets library, which can't be had: the alerts the program
// shows and its licence check, which always answers demo.
using System;
using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    public enum Choice { OK, YESNO }

    public enum IconType { ERROR, INFORMATION }

    public static class Util
    {
        /// <summary>
        /// When a test sets this, alerts are handed to it (caption, message) instead of showing
        /// a modal box. The program never sets it.
        /// </summary>
        public static Func<string, string, DialogResult> Responder;

        public static DialogResult ShowAlert(string title, string caption, string message, Choice choice, IconType icon)
        {
            if (Responder != null)
            {
                return Responder(caption, message);
            }
            return MessageBox.Show(message, caption, choice == Choice.YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK,
                icon == IconType.ERROR ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        public static DialogResult ShowAlert(string title, string message, Choice choice)
        {
            return ShowAlert(title, title, message, choice, IconType.INFORMATION);
        }

        /// <summary>
        /// The licence check. This stand-in has no licence to check, so it always answers demo.
        /// </summary>
        public static bool IsFullVersion()
        {
            return false;
        }
    }
}
