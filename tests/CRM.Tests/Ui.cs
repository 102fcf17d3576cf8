using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace CRM.Tests
{
    /// <summary>
    /// Works a screen through its own handlers; modal dialogs it opens are answered, and their texts kept.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Counts nested Runs, so that an inner Run does not wipe the outer one's messages.
        /// </summary>
        private static int depth = 0;

        /// <summary>Texts of the dialogs answered during the last Run.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Runs the action; each modal dialog it opens is passed to answer (or gets Yes/OK) and closed.
        /// </summary>
        public static void Run(Action action, Func<Form, DialogResult> answer = null)
        {
            if (depth++ == 0)
                Messages.Clear();
            Exception failure = null;
            // Forms already open, such as the screen under test, are never answered.
            HashSet<Form> before = new HashSet<Form>();
            foreach (Form f in Application.OpenForms)
                before.Add(f);
            // A Forms timer ticks on the UI thread, so it still fires inside a dialog's modal loop
            // while action is blocked in ShowDialog.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                HashSet<Form> answered = new HashSet<Form>();
                timer.Tick += delegate
                {
                    // Copied first: answering closes forms, which would change OpenForms while it
                    // is enumerated.
                    foreach (Form f in new List<Form>(OpenForms()))
                    {
                        if (before.Contains(f) || answered.Contains(f) || !f.Modal || !f.Visible)
                            continue;
                        // A dialog stays open until the posted answer runs, so this keeps later
                        // ticks from answering it twice.
                        answered.Add(f);
                        Form dialog = f;
                        // answered after this tick returns, so that dialogs it opens are answered too
                        dialog.BeginInvoke((MethodInvoker)delegate
                        {
                            Messages.Add(Texts(dialog));
                            DialogResult result = DialogResult.None;
                            // An exception here is caught and the dialog is still closed, so the
                            // modal loop cannot hang. Only the first is kept and rethrown after
                            // action.
                            try { result = answer == null ? DialogResult.None : answer(dialog); }
                            catch (Exception ex) { failure = failure ?? ex; }
                            if (result == DialogResult.None)
                                result = Texts(dialog).Contains("是") ? DialogResult.Yes : DialogResult.OK;
                            // The answer may already have closed the dialog.
                            if (!dialog.IsDisposed && dialog.Visible)
                                dialog.DialogResult = result;
                        });
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                finally
                {
                    depth--;
                }
            }
            if (failure != null)
                throw new Exception("answering a dialog failed", failure);
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }

        /// <summary>All the texts on a form.</summary>
        public static string Texts(Control c)
        {
            string s = c.Text + "|";
            // WinForms' own forms also add their string fields, so text held outside any control
            // is captured.
            if (c is Form && c.GetType().Namespace == "System.Windows.Forms")
                foreach (FieldInfo f in c.GetType().GetFields(All))
                    if (f.FieldType == typeof(string))
                        s += f.GetValue(c) + "|";
            foreach (Control child in c.Controls)
                s += Texts(child);
            return s;
        }

        public static T Get<T>(object target, string field)
        {
            Type t = target.GetType();
            // Private fields of base classes are found only on their own type. A missing name ends
            // in a NullReferenceException.
            while (t.GetField(field, All) == null)
                t = t.BaseType;
            return (T)t.GetField(field, All).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            Type t = target.GetType();
            while (t.GetField(field, All) == null)
                t = t.BaseType;
            t.GetField(field, All).SetValue(target, value);
        }

        /// <summary>Calls an event handler of the screen, as a click would.</summary>
        public static void Call(object target, string handler, EventArgs args = null)
        {
            Type t = target.GetType();
            while (t.GetMethod(handler, All) == null)
                t = t.BaseType;
            try
            {
                // Handlers are called with the form itself as sender.
                t.GetMethod(handler, All).Invoke(target, new object[] { target, args ?? EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception, so an assertion sees the real cause.
                throw ex.InnerException;
            }
        }

        /// <summary>Calls a handler shared by several controls, with the named control as sender.</summary>
        public static void Click(object target, string handler, string control)
        {
            Type t = target.GetType();
            while (t.GetMethod(handler, All) == null)
                t = t.BaseType;
            try
            {
                t.GetMethod(handler, All).Invoke(target, new object[] { Get<Control>(target, control), EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Types text into a card-swipe dialog, as the card reader does.</summary>
        public static void Swipe(Form reader, string track)
        {
            // Stops when the reader closes itself; the remaining characters are dropped.
            foreach (char c in track)
                if (!reader.IsDisposed)
                    Call(reader, "frmCreditcard_KeyPress", new KeyPressEventArgs(c));
        }

        /// <summary>Shows a user control in a form, as the main window hosts it.</summary>
        public static Form Host(Control panel)
        {
            Form host = new Form();
            host.Size = new System.Drawing.Size(900, 700);
            panel.Dock = DockStyle.Fill;
            host.Controls.Add(panel);
            host.Show();
            // Lets load and layout messages run before the test drives the control.
            Application.DoEvents();
            return host;
        }
    }
}
