/*
 * Each of the three helpers shows a one-button box captioned SelvaZa, so they differ only in icon.
 */
using System.Windows.Forms;

namespace BraviTia
{
    /// <summary>
    /// The program's message boxes.
    /// </summary>
    public static class Msg
    {
        public static void Info(string text)
        {
            MessageBox.Show(text, "SelvaZa", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Warning(string text)
        {
            MessageBox.Show(text, "SelvaZa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Error(string text)
        {
            // Program.Main's ThreadException handler logs an unhandled window error and then shows
            // its message through this.
            MessageBox.Show(text, "SelvaZa", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
