using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SelvaZa;
using Xunit;

// The tests share one database and one display, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelvaZa.Tests
{
    /// <summary>
    /// Loads the test settings (the test database, company 1) and empties the tables a test uses.
    /// </summary>
    public abstract class DbTest
    {
        protected DbTest(params string[] tables)
        {
            ProgSettings.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.ini"));
            foreach (string table in tables)
                DataLayer.Execute("TRUNCATE " + table + " RESTART IDENTITY");
        }
    }

    /// <summary>
    /// Answers the dialogs that the code under test opens: each answer runs on the next form that
    /// its test accepts, in order, from a timer on the test's own thread.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly Timer timer = new Timer();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private Exception failure;

        public Dialogs()
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                if (answers.Count == 0)
                    return;
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && !answered.Contains(f) && answers.Peek().Key(f))
                    {
                        answered.Add(f);
                        try
                        {
                            answers.Dequeue().Value(f);
                        }
                        catch (Exception e)
                        {
                            // A failed answer closes its dialog, so the test ends instead of hanging.
                            failure = failure ?? e;
                            f.Close();
                        }
                        return;
                    }
                }
            };
            timer.Start();
        }

        public List<string> Messages = new List<string>();

        public Dialogs Answer<T>(Action<T> answer) where T : Form
        {
            answers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => answer((T)f)));
            return this;
        }

        /// <summary>
        /// Closes the next message box, keeping its text in Messages.
        /// </summary>
        public Dialogs AnswerMessage()
        {
            answers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(
                f => f.GetType().Name == "MessageBoxForm",
                f =>
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }));
            return this;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (failure != null)
                throw new Exception("A dialog's answer failed", failure);
        }

        public static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        public static void Click(Form f, string button)
        {
            Find<Button>(f, button).PerformClick();
        }
    }
}
