using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CivilView.Tests
{
    /// <summary>
    /// Drives the dialogs as a person would, on the test's own thread: the designer controls are
    /// private fields, and the modal loops (ShowDialog, MessageBox.Show) are driven by
    /// System.Windows.Forms.Timer ticks that run inside those loops, so nothing blocks.
    /// </summary>
    internal static class FormDriver
    {
        private const int WatchdogMs = 10000;

        public static T Field<T>(object form, string name) where T : class
        {
            var field = form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(field != null, "no field " + name + " on " + form.GetType().Name);
            return (T)field.GetValue(form);
        }

        /// <summary>
        /// Shows the form modally and runs <paramref name="drive"/> once inside its loop. Returns
        /// the dialog result; fails if the dialog was still open after the watchdog time.
        /// </summary>
        public static DialogResult ShowDialogDriven(Form form, Action drive)
        {
            Exception failure = null;
            bool timedOut = false;
            DialogResult result;
            using (var start = new Timer { Interval = 50 })
            using (var watchdog = new Timer { Interval = WatchdogMs })
            {
                start.Tick += (s, e) =>
                {
                    start.Stop();
                    // An exception escaping a Tick would open Mono's exception dialog and block.
                    try { drive(); }
                    catch (Exception ex) { failure = ex; form.Close(); }
                };
                watchdog.Tick += (s, e) => { watchdog.Stop(); timedOut = true; form.Close(); };
                start.Start();
                watchdog.Start();
                result = form.ShowDialog();
            }
            if (failure != null)
                throw new InvalidOperationException("driving the dialog failed", failure);
            Assert.False(timedOut, form.GetType().Name + " stayed open after the click");
            return result;
        }

        /// <summary>
        /// Clicks a button that is expected to show a MessageBox, closes the box once it is open
        /// and returns what it showed, or null if no box was shown.
        /// </summary>
        public static ShownMessage ClickExpectingMessageBox(Form owner, Button button)
        {
            ShownMessage seen = null;
            using (var poll = new Timer { Interval = 50 })
            {
                poll.Tick += (s, e) =>
                {
                    // Under Mono the box is an internal Form of System.Windows.Forms, listed in OpenForms.
                    var box = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f =>
                        f != owner && f.Visible && f.GetType().Assembly == typeof(Form).Assembly);
                    if (box == null)
                        return;
                    poll.Stop();
                    seen = new ShownMessage(box.Text, StringFields(box));
                    box.Close();
                };
                poll.Start();
                button.PerformClick();
                poll.Stop();
            }
            return seen;
        }

        private static List<string> StringFields(object o)
        {
            var texts = new List<string>();
            for (var t = o.GetType(); t != null && t != typeof(Form); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (f.FieldType == typeof(string) && f.GetValue(o) is string s)
                        texts.Add(s);
            return texts;
        }
    }

    internal sealed class ShownMessage
    {
        public ShownMessage(string caption, List<string> texts)
        {
            Caption = caption;
            Texts = texts;
        }

        public string Caption { get; }

        /// <summary>The strings held by the box; its message text is one of them.</summary>
        public List<string> Texts { get; }
    }
}
