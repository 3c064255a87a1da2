using System;
using System.IO;
using System.Windows.Forms;

namespace SelvaZa
{
    public static class Program
    {
        /// <summary>
        /// The MDI main window; the opener forms of the lists become its children.
        /// </summary>
        public static Form MainForm;

        /// <summary>
        /// Reads the settings file beside the program and runs the main window.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            ProgSettings.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelvaZa.ini"));
            Application.EnableVisualStyles();
            // An error in a window's handler is logged and shown, and the program goes on.
            Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
            {
                LogError(e.Exception.Message, e.Exception.ToString());
                BraviTia.Msg.Error(e.Exception.Message);
            };
            MainForm = new frmMain();
            Application.Run(MainForm);
        }

        /// <summary>
        /// Appends an error entry, with its time, to errors.log beside the program.
        /// </summary>
        public static void LogError(string title, string text)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "errors.log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + title + Environment.NewLine + text + Environment.NewLine);
        }
    }
}
